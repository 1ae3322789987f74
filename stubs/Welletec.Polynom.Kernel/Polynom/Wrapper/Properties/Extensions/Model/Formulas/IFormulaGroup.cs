// Stand-in for the catalogue engine: IFormulaGroup, the formula group contract of the property model (Formulas). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaGroup
    {
    }
}
