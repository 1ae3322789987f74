// Stand-in for the catalogue engine: IRawPropertyValue, the raw property value contract of the property model (BaseProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties
{
    public interface IRawPropertyValue
    {
    }
}
