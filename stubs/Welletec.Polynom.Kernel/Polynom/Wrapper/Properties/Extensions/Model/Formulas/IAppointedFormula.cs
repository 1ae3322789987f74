// Stand-in for the catalogue engine: IAppointedFormula, the appointed formula contract of the property model (Formulas). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IAppointedFormula
    {
        IFormulaTargetQualifier FormulaTargetQualifier { get; }
    }
}
