// Stand-in for the catalogue engine: PropertyValueProxy, the base of the values handed to the engine's properties. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public class PropertyValueProxy
    {
    }
}
