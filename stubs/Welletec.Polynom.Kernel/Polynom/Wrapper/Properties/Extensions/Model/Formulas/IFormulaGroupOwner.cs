// Stand-in for the catalogue engine: IFormulaGroupOwner, the formula group owner contract of the property model (Formulas). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaGroupOwner
    {
    }
}
