// Stand-in for the catalogue engine: IPropertyValue, the property value contract of the property model (Ownership). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyValue
    {
    }
}
