// Stand-in for the catalogue engine: IOwnerFormula, a formula held by a property owner itself (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IOwnerFormula : IModelObject
    {
        /// <summary> The owner that holds the formula itself. </summary>
        IPropertyOwner FormulaOwner { get; }
    }
}
