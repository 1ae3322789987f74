// Stand-in for the catalogue engine: IViewpointTableDefinition, the viewpoint table definition contract of the property model (ElementFactories). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointTableDefinition
    {
    }
}
