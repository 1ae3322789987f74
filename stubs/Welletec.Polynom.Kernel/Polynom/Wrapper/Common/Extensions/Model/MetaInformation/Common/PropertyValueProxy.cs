// Stand-in for the catalogue engine: the base of the property values. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    public abstract class PropertyValueProxy : IPropertyValueProxy
    {
    }
}
