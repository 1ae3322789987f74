// Stand-in for the catalogue engine: IViewpoint, the viewpoint contract of the property model (Viewpoints). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpoint
    {
        IViewpointGroup OwnerGroup { get; }
    }
}
