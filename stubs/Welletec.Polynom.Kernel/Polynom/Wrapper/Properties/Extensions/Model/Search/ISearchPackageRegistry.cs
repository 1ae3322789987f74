// Stand-in for the catalogue engine: ISearchPackageRegistry, the search package registry contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISearchPackageRegistry
    {
        ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier targetQualifier);

        ISimpleCondition CreateSimpleCondition(IPropertyDefinition wrapperPropertyDefinition, CoreObjectStorageType coreStorageType);

        ISimpleCondition CreateSimpleCondition(Guid wrapperContract, IPropertyDefinition wrapperPropertyDefinition, CoreObjectStorageType coreStorageType);

        ISimpleCondition CreateSimpleCondition(Guid arg0, IContract wrapperContract, IPropertyDefinition wrapperPropertyDefinition, CoreObjectStorageType coreStorageType);

        IComplexCondition CreateComplexCondition(CoreObjectStorageType storageType2);

        IComplexCondition CreateComplexCondition(Guid arg0, CoreObjectStorageType storageType2);
    }
}
