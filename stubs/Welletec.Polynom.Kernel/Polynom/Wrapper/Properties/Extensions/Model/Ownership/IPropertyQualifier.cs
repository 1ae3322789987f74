// Stand-in for the catalogue engine: IPropertyQualifier, the property qualifier contract of the property model (Ownership). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyQualifier
    {
    }
}
