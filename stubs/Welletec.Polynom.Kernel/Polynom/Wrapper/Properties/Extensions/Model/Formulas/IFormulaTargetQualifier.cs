// Stand-in for the catalogue engine: IFormulaTargetQualifier, the formula target qualifier contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaTargetQualifier : IModelObject
    {
        IContract Contract { get; }

        string DisplayName { get; }

        bool IsLinked { get; }

        IAppointedFormula GetAppointedFormula(object value);

    }
}
