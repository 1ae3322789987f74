// Stand-in for the catalogue engine: IFormulaParameter, the formula parameter contract of the property model (Formulas). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaParameter
    {
    }
}
