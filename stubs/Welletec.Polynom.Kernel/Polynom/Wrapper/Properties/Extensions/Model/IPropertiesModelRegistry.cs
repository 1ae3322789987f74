// Stand-in for the catalogue engine: IPropertiesModelRegistry, the properties model registry contract of the property model. Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model
{
    public interface IPropertiesModelRegistry : IModelRegistry
    {
        IConceptsPackageRegistry ConceptsPackageRegistry { get; }

        IPropertyDefinitionsPackageRegistry PropertyDefinitionsPackageRegistry { get; }

        ISearchPackageRegistry SearchPackageRegistry { get; }

        IStandardReferencesPackageRegistry StandardReferencesPackageRegistry { get; }

        ICommonModelRegistry CommonModelRegistry { get; }

        IModelObject GetAbleToHaveIdObject(Guid id, IEnumerable<IRunTimeClass> classes);

        void FetchRoleObjects(IEnumerable<IModelObject> objects, IRunTimeRole role);

        IScopesPackageRegistry ScopesPackageRegistry { get; }

        IFormulasPackageRegistry FormulasPackageRegistry { get; }

        ILinksPackageRegistry LinksPackageRegistry { get; }

        ISecurityModelRegistry SecurityModelRegistry { get; }

        IStorageModelRegistry StorageModelRegistry { get; }

        IModelObject GetObject(CoreObjectIdentifier objectIdentifier);

        IMeasurementsModelRegistry MeasurementsModelRegistry { get; }

        IOwnershipPackageRegistry OwnershipPackageRegistry { get; }

        void CleanUnusedPropValues();

        IFullTextPackageRegistry FullTextPackageRegistry { get; }

        bool CheckPropValueExists(IPropertyDefinition propertyDefinition, int hash, Guid bigHash);

        IMdmPackageRegistry MdmPackageRegistry { get; }

        IPropertyValueProxy GetPropValue(PropertyDefinitions.IPropertyDefinition propertyDefinition, int hash, Guid signature);

        void RegisterManualModifiedObject(IPropertyValueOwner owner, IPropertyDefinition definition);

        void UpdateObjectSpace();

        IContractsPackageRegistry ContractsPackageRegistry { get; }

        IRestrictedListPackageRegistry RestrictedListPackageRegistry { get; }

        IElementFactoriesPackageRegistry ElementFactoriesPackageRegistry { get; }

        bool IsPropertyDefinitionWithNameExists(string name);

        IDefinitionsSecurity DefinitionsSecurity { get; }
    }
}
