// Stand-in for the catalogue engine: IConceptsPackageRegistry, the concepts package registry contract of the property model (Concepts). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts
{
    public interface IConceptsPackageRegistry
    {
        IConcept PartLibComponentLibConcept { get; }

        IConcept PartLibComponentPresentationConcept { get; }

        IConceptManager ConceptManager { get; }

        IConcept OwnConcept { get; }

        IConcept NameAndDescriptionConcept { get; }

        IConcept ElementConcept { get; }

        IConcept GroupConcept { get; }

        IConcept DocumentConcept { get; }

        IConcept FileConcept { get; }

        IConcept ViewpointConcept { get; }

        IConcept CodeConcept { get; }

        IConcept ApplicabilityConcept { get; }

        IConcept MaterialsConcept { get; }

        IConcept SortamentExemplarsConcept { get; }

        IConcept PartLibConcept { get; }

        IConcept PartLibComponentConcept { get; }

        IConcept PartLibPartConcept { get; }

        IConcept PartLibElementConcept { get; }

        IConcept PartLibMassConcept { get; }

        IConcept PartLibMaterialConcept { get; }

        IConcept PartLibMethodConcept { get; }

        IConcept PartLibPresentationConcept { get; }

        IConcept PartLibCoatingConcept { get; }

        IConcept PartLibSpcSectionConcept { get; }

        IConcept PartLibHotSpotsConcept { get; }

        IConcept PartLibHotSpot1Concept { get; }

        IConcept PartLibHotSpot2Concept { get; }

        IConcept PartLibHotSpot3Concept { get; }

        IConcept ManufacturersSuppliersConcept { get; }

        IConcept ManufacturerConcept { get; }

        IConcept ProductManufacturerSupplierConcept { get; }

        IConcept IntegrationConcept { get; }

        IConcept LinkTo1CConcept { get; }

        IConcept ExternalObjectsConcept { get; }

        IConcept LoodsmanConcept { get; }

        IConcept StandardPartClassesConcept { get; }

        IConcept DynamicValueElementFactoryTableRowConcept { get; }

        IConcept LoodsmanDocsConcept { get; }

        IConcept CreateRootConcept(string name);

        IConcept CreateRootConcept(Guid id, string name);

        IModelCollection<IConcept> AllConcepts { get; }

        IConcept GetConceptByAbsoluteCode(string absoluteCode);

        IConceptPropertySource GetConceptPropertySourceByAbsoluteCode(string absoluteCode);

        IConcept GetConceptByCode(string code);

        IConcept ProductConcept { get; }
        IConcept RequestConcept { get; }

        IConcept CoreExtensionConcept { get; }

        IConcept AnyNonSecurableConcept { get; }

        IConcept SecurableConcept { get; }

        IConcept SecurableContainerConcept { get; }

        IConcept NameableConcept { get; }
    }
}
