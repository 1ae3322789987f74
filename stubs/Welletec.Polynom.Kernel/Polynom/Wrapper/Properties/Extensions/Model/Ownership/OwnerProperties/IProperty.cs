// Stand-in for the catalogue engine: IProperty, the property contract of the property model (Ownership.OwnerProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IProperty
    {
    }
}
