// Stand-in for the catalogue engine: IViewpointFactoryTableRow, the viewpoint factory table row contract of the property model (ElementFactories). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointFactoryTableRow
    {
    }
}
