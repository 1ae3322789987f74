// Stand-in for the catalogue engine: ISinglePropertyValueOwner, the single property value owner contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface ISinglePropertyValueOwner : IPropertyValueOwner
    {
        IPropertyDefinition GetPropertyDefinition();
    }
}
