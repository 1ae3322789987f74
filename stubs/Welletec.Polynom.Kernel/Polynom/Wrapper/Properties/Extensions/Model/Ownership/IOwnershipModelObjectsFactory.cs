// Stand-in for the catalogue engine: IOwnershipModelObjectsFactory, the ownership model objects factory contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IOwnershipModelObjectsFactory
    {
        IConceptualProperty CreateConceptualProperty(IPropertyOwner owner, IContractPropertySource contractPropertySource, OwnerPropertyOptions options);

        IProperty CreateDirectProperty(IPropertyOwner owner, IPropertyDefinition propertyDefinition, OwnerPropertyOptions ownerPropertyOptions);

        IContractProperty CreateContractProperty(IPropertyOwner propertyOwner, IContractPropertySource contractPropertySource, OwnerPropertyOptions ownerPropertyOptions);
    }
}
