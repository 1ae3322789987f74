// Stand-in for the catalogue engine: IOwnerProperties, the properties of a property owner as the engine returns them (the type name is not given by any caller). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IOwnerProperties
    {
        IEnumerable<IProperty> GetFormulaProperties(IFormula formula);

        IProperty GetProperty(IPropertyQualifier propertyQualifier, bool flag, bool flag1);
    }
}
