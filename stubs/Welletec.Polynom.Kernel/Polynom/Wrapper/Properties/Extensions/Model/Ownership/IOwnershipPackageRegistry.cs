// Stand-in for the catalogue engine: IOwnershipPackageRegistry, the ownership package registry contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IOwnershipPackageRegistry
    {
        IModelCollection<IPropertyQualifier> DetectPropertyQualifiers(IConcept concept, IPropertyDefinition propertyDefinition);

        IOwnershipModelObjectsFactory ModelObjectsFactory { get; }

        Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>> GetAssignedPropValues(IEnumerable<IPropertyOwner> owners, IList<IPropertyQualifier> qualifiers, ScopeTemporaryCacheInformation scopeTempInfo, ICheckProtectionCallback checkProtectionCallback);

        IPropertyQualifier DetectNotLinkedPropertyQualifier(IContract contract, IPropertyDefinition propertyDefinition);

        IProperty CreateProperty(IPropertyValueOwner owner, IPropertyQualifier propertyQualifier, OwnerPropertyOptions ownerPropertyOptions);

        Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>> SafeGetAssignedPropValues(List<IPropertyOwner> owners, List<IPropertyQualifier> qualifiers, ScopeTemporaryCacheInformation cacheInformation, ICheckProtectionCallback checkProtectionCallback);
    }
}
