// Stand-in for the catalogue engine: IMultiCatalog, the multi catalog contract of the property model (Catalogization). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiCatalog
    {
    }
}
