// Stand-in for the catalogue engine: IViewpoint3dFactoryTable, the viewpoint3d factory table contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpoint3dFactoryTable : IViewpointFactoryTable, IModelObject
    {
    }
}
