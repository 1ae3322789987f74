// Stand-in for the catalogue engine: IViewpointCatalog, the viewpoint catalog contract of the property model (Viewpoints). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpointCatalog
    {
    }
}
