// Stand-in for the catalogue engine: ISearchPackageRegistry, the search package registry contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISearchPackageRegistry
    {
        ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier targetQualifier);

        ISimpleCondition CreateSimpleCondition(IPropertyDefinition definition, CoreObjectStorageType storageType);

        ISimpleCondition CreateSimpleCondition(Guid id, IPropertyDefinition definition, CoreObjectStorageType storageType);

        ISimpleCondition CreateSimpleCondition(IContract contract, IPropertyDefinition definition, CoreObjectStorageType storageType);

        ISimpleCondition CreateSimpleCondition(Guid id, IContract contract, IPropertyDefinition definition, CoreObjectStorageType storageType);

        ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier targetQualifier, CoreObjectStorageType storageType);

        ISimpleCondition CreateSimpleCondition(Guid id, ISearchConditionTargetQualifier targetQualifier, CoreObjectStorageType storageType);

        IComplexCondition CreateComplexCondition(CoreObjectStorageType storageType);

        IComplexCondition CreateComplexCondition(Guid id, CoreObjectStorageType storageType);

        ICompatibilityConditionForElement CreateCompatibilityConditionForElement(ILinkDefinitionEnd linkDefinitionEnd, IElement element, CoreObjectStorageType coreObjectStorageType);

        ICompatibilityConditionForPropValue CreateCompatibilityConditionForPropValue(ILinkDefinitionEnd linkDefinitionEnd, CoreObjectStorageType coreObjectStorageType);

        IStoredCondition CreateStoredCondition(IUserOptions userOptions, string name, IComplexCondition complexCondition, IOwnerScope ownerScope);
    }
}
