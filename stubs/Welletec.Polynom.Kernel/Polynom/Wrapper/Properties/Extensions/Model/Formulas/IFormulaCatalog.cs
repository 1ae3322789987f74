// Stand-in for the catalogue engine: IFormulaCatalog, the formula catalog contract of the property model (Formulas). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaCatalog
    {
    }
}
