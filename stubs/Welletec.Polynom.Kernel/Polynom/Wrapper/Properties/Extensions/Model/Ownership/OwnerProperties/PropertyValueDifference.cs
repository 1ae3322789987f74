// Stand-in for the catalogue engine: PropertyValueDifference, the property value difference of the property model (Ownership.OwnerProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public class PropertyValueDifference
    {
    }
}
