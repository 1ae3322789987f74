// Stand-in for the catalogue engine: IViewpointFactoryTable, the viewpoint factory table contract of the property model (ElementFactories). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointFactoryTable
    {
    }
}
