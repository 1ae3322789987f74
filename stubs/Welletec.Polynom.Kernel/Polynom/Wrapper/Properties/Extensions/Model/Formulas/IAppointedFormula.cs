// Stand-in for the catalogue engine: IAppointedFormula, the appointed formula contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IAppointedFormula : IModelObject, IDeleteable
    {
        IFormulaTargetQualifier FormulaTargetQualifier { get; }

        IFormulaAppointer FormulaAppointer { get; }

        IFormula Formula { get; }

        void SetFormula(IFormula formula);
    }
}
