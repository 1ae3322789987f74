// Stand-in for the catalogue engine: IViewpointGroup, the viewpoint group contract of the property model (Viewpoints). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpointGroup : ILocateableApiObject
    {
    }
}
