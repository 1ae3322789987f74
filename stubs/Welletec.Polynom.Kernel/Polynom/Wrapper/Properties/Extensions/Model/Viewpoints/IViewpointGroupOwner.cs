// Stand-in for the catalogue engine: IViewpointGroupOwner, the viewpoint group owner contract of the property model (Viewpoints). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpointGroupOwner
    {
    }
}
