/*
 * Exposes one session's model to API callers. It caches the model-wide collections, maps the
 * Known* enums to fixed registry objects, finds objects by Guid, ApiObjectIdentifier, code,
 * absolute code or location string, and creates references, concepts, conditions, trees and
 * transactions. Most members take the same path: they read or create a wrapper-level object
 * through a sub-registry of Registry, then pass it to Registry.Factory to get the API-facing
 * object. The private GetObjectType turns a requested interface type into an ObjectType. That
 * value then selects the runtime classes or the registry lookup used by the typed Get overloads.
 * The Get overloads return null early for empty input, while unmapped enum values and types throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Security;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Notifications;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal partial class SessionObjects : ApiObject, ISessionObjects, IApiObject, IApiEntity, INotifyPropertyChanged, IPublisher, ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
	{
		/// <summary>
		/// Resolves location strings for Locate, LocateObjects and, through them, CompareLocations.
		/// It is built once in the constructor from the session registry and is never replaced, so
		/// every location call in this object shares the same helper.
		/// </summary>
		private readonly LocationHelper _locationHelper;
		/// <summary>
		/// Each of these fields caches one collection property through a SoftReference. A getter
		/// reads StoredObject first and rebuilds the member through the factory only when the field
		/// is unset or StoredObject yields null. The fields start null, so the first read of each
		/// property always goes through the factory.
		/// </summary>
		private SoftReference<ICollectionWrappingMember<IConcept>> _allConcepts;
		private SoftReference<ICollectionWrappingMember<IContractPropertySource>> _allIndexableContractPropertySources;
		private SoftReference<ICollectionWrappingMember<ILinkDefinition>> _allLinkDefinitions;
		private SoftReference<ICollectionWrappingMember<IMeasureEntity>> _allMeasureEntities;
		private SoftReference<ICollectionWrappingMember<IPropertyDefinition>> _allPropertyDefinitions;
		private SoftReference<ICollectionWrappingMember<IContractPropertySource>> _allPublicContractPropertySources;
		private SoftReference<ICollectionWrappingMember<IReference>> _allReference;
		private SoftReference<ICollectionWrappingMember<IRestrictedList>> _restrictedList;
		private SoftReference<ICollectionWrappingMember<IConcept>> _rootConcepts;
		private SoftReference<ICollectionWrappingMember<IPropDefGroup>> _allPropDefGroups;

		/// <summary>
		/// The base constructor runs before this body and receives the registry. Registry is
		/// therefore already available when LocationHelper is constructed on the next lines.
		/// Identifier is assigned from the caller's value and is not derived here.
		/// </summary>
		public SessionObjects(IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, ApiObjectIdentifier identifier) : base(subscriptionsManager, objectIdMapper, registry)
		{
			Identifier = identifier;
			// LocationHelper depends on Registry, which the base constructor set, so it must be
			// created here rather than in a field initializer.
			_locationHelper = new LocationHelper(Registry);
		}

		/// <summary>
		/// Calls the factory on every read, wrapping the all-definitions catalog reached through
		/// the tickets model registry's properties registry. This class stores nothing for this
		/// property, so any caching is up to the factory.
		/// </summary>
		public IPropDefCatalog PropDefCatalog => Registry.Factory.CreatePropDefCatalog(Registry.TicketsModelRegistry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.AllPropDefsCatalog);

		/// <summary>
		/// Works like PropDefCatalog: the link definition catalog is fetched through the tickets
		/// model registry and wrapped by the factory on each access.
		/// </summary>
		public ILinkDefCatalog LinkDefCatalog => Registry.Factory.CreateLinkDefCatalog(Registry.TicketsModelRegistry.PropertiesModelRegistry.LinksPackageRegistry.LinkDefCatalog);

		/// <summary>
		/// Works like the other catalog properties: the formula catalog is taken from the formulas
		/// package registry under the tickets model registry and wrapped on every read.
		/// </summary>
		public IFormulaCatalog FormulaCatalog => Registry.Factory.CreateFormulaCatalog(Registry.TicketsModelRegistry.PropertiesModelRegistry.FormulasPackageRegistry.FormulaCatalog);

		/// <summary>
		/// The event log root comes from the event log records registry rather than the properties
		/// registry. It is wrapped by the factory each time the property is read.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public IEventLogRoot EventLogRoot => Registry.Factory.CreateEventLogRoot(Registry.EventLogRecordsModelRegistry.EventLogRoot);

		/// <summary>
		/// Wraps the full meta information object held by the tickets model's common registry.
		/// There is no local cache, so each read asks the factory again.
		/// </summary>
		public IFullMetaInformation FullMetaInformation => Registry.Factory.CreateFullMetaInformation(Registry.TicketsModelRegistry.CommonModelRegistry.FullMetaInformation);

		/// <summary>
		/// The tickets manager is wrapped on each access from the instance the tickets model
		/// registry holds.
		/// </summary>
		public ITicketsManager TicketsManager => Registry.Factory.CreateTicketsManager(Registry.TicketsModelRegistry.TicketsManager);

		/// <summary>
		/// Root concepts only, as held by the concept manager, as opposed to AllConcepts below,
		/// which reads the package registry's full concept collection.
		/// </summary>
		public IModelCollection<IConcept> RootConcepts
		{
			get
			{
				// The null-conditional gives null both when the soft reference was never created
				// and when it no longer yields an object. Both cases lead to the rebuild branch.
				ICollectionWrappingMember<IConcept> member = _rootConcepts?.StoredObject;
				if (member == null)
				{
					// Creates a soft collection member over the concept manager's RootConcepts,
					// passing this object and the property's own name. The new reference is stored
					// in the field, and its StoredObject is used for this call. Later reads reuse
					// it for as long as it keeps yielding a value.
					member = (_rootConcepts = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(Registry.PropertiesModelRegistry.ConceptsPackageRegistry.ConceptManager.RootConcepts, this, nameof(RootConcepts))).StoredObject;
				}

				// The member is cast to the base wrapping-member interface to reach Collection.
				// Callers get the model collection, not the member that owns it.
				return ((IBaseCollectionWrappingMember<IConcept>)member).Collection;
			}
		}

		/// <summary>
		/// Same lazy soft-cache pattern as RootConcepts, but the source is
		/// ConceptsPackageRegistry.AllConcepts, so nested concepts are included as well as roots.
		/// </summary>
		public IModelCollection<IConcept> AllConcepts
		{
			get
			{
				ICollectionWrappingMember<IConcept> member = _allConcepts?.StoredObject;
				if (member == null)
				{
					// The two generic arguments pair the wrapper-level concept type with the
					// API-level IConcept. The factory uses the pair to build a collection whose
					// items are exposed as API concepts.
					member = (_allConcepts = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(Registry.PropertiesModelRegistry.ConceptsPackageRegistry.AllConcepts, this, nameof(AllConcepts))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IConcept>)member).Collection;
			}
		}

		/// <summary>
		/// Lazily wraps every measure entity from the measurements model registry. The cache rules
		/// match the other collection properties: rebuild only when the soft field yields nothing.
		/// </summary>
		public IModelCollection<IMeasureEntity> AllMeasureEntities
		{
			get
			{
				ICollectionWrappingMember<IMeasureEntity> member = _allMeasureEntities?.StoredObject;
				if (member == null)
				{
					// The source collection lives under MeasurementsModelRegistry rather than a
					// package registry, unlike the concept and definition collections.
					member = (_allMeasureEntities = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity, IMeasureEntity>(Registry.PropertiesModelRegistry.MeasurementsModelRegistry.AllMeasureEntities, this, nameof(AllMeasureEntities))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IMeasureEntity>)member).Collection;
			}
		}

		/// <summary>
		/// The backing field is named _allReference, in the singular. It still caches the full
		/// standard references collection, not a single reference.
		/// </summary>
		public IModelCollection<IReference> AllReferences
		{
			get
			{
				ICollectionWrappingMember<IReference> member = _allReference?.StoredObject;
				if (member == null)
				{
					// The source is the ordered collection of all standard references. The
					// resulting API collection therefore follows the order that collection defines
					// rather than insertion into this object.
					member = (_allReference = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference, IReference>(Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.AllStandardReferences.AllStandardReferencesOrderedCollection, this, nameof(AllReferences))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IReference>)member).Collection;
			}
		}

		/// <summary>
		/// Lazily wraps the property definitions package registry's AllPropertyDefinitions. Every
		/// read after the first reuses the cached member while the soft reference still yields it.
		/// </summary>
		public IModelCollection<IPropertyDefinition> AllPropertyDefinitions
		{
			get
			{
				ICollectionWrappingMember<IPropertyDefinition> member = _allPropertyDefinitions?.StoredObject;
				if (member == null)
				{
					member = (_allPropertyDefinitions = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition, IPropertyDefinition>(Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.AllPropertyDefinitions, this, nameof(AllPropertyDefinitions))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IPropertyDefinition>)member).Collection;
			}
		}

		/// <summary>
		/// Follows the same soft-cached pattern for link definitions from the links package
		/// registry.
		/// </summary>
		public IModelCollection<ILinkDefinition> AllLinkDefinitions
		{
			get
			{
				ICollectionWrappingMember<ILinkDefinition> member = _allLinkDefinitions?.StoredObject;
				if (member == null)
				{
					member = (_allLinkDefinitions = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition, ILinkDefinition>(Registry.PropertiesModelRegistry.LinksPackageRegistry.AllLinkDefinitions, this, nameof(AllLinkDefinitions))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<ILinkDefinition>)member).Collection;
			}
		}

		/// <summary>
		/// Property definition groups come from the same package registry as AllPropertyDefinitions
		/// but are cached in their own field, so each collection is built and dropped
		/// independently.
		/// </summary>
		public IModelCollection<IPropDefGroup> AllPropDefGroups
		{
			get
			{
				ICollectionWrappingMember<IPropDefGroup> member = _allPropDefGroups?.StoredObject;
				if (member == null)
				{
					member = (_allPropDefGroups = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup, IPropDefGroup>(Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.AllPropDefGroups, this, nameof(AllPropDefGroups))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IPropDefGroup>)member).Collection;
			}
		}

		/// <summary>
		/// Reports whether the core object manager has changes that need saving. It reads the flag
		/// directly and does no work of its own.
		/// </summary>
		public bool CheckModified()
		{
			return Registry.CoreObjectManager.IsNeedSave;
		}

		/// <summary>
		/// Chooses a fixed concept from the package registry with a switch expression, then wraps
		/// it through the factory. For example, KnownConceptKind.Group selects
		/// conceptsPackageRegistry.GroupConcept, and that object is passed to CreateConcept.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IConcept GetKnownConcept(KnownConceptKind conceptKind)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConceptsPackageRegistry conceptsPackageRegistry = Registry.PropertiesModelRegistry.ConceptsPackageRegistry;
			// Every arm reads from the concepts package registry except Ticket, which comes from
			// TicketsModelRegistry.TicketConcept. An enum value without an arm reaches the discard
			// arm and throws ArgumentOutOfRangeException before the factory is called.
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept conceptObject = conceptKind switch
			{
				KnownConceptKind.NameAndDescription => conceptsPackageRegistry.NameAndDescriptionConcept,
				KnownConceptKind.Element => conceptsPackageRegistry.ElementConcept,
				KnownConceptKind.Group => conceptsPackageRegistry.GroupConcept,
				KnownConceptKind.Document => conceptsPackageRegistry.DocumentConcept,
				KnownConceptKind.File => conceptsPackageRegistry.FileConcept,
				KnownConceptKind.Viewpoint => conceptsPackageRegistry.ViewpointConcept,
				KnownConceptKind.Own => conceptsPackageRegistry.OwnConcept,
				KnownConceptKind.Code => conceptsPackageRegistry.CodeConcept,
				KnownConceptKind.Applicability => conceptsPackageRegistry.ApplicabilityConcept,
				KnownConceptKind.Materials => conceptsPackageRegistry.MaterialsConcept,
				KnownConceptKind.SortamentExemplars => conceptsPackageRegistry.SortamentExemplarsConcept,
				KnownConceptKind.PartLib => conceptsPackageRegistry.PartLibConcept,
				KnownConceptKind.PartLibComponentLib => conceptsPackageRegistry.PartLibComponentLibConcept,
				KnownConceptKind.PartLibComponent => conceptsPackageRegistry.PartLibComponentConcept,
				KnownConceptKind.PartLibPart => conceptsPackageRegistry.PartLibPartConcept,
				KnownConceptKind.PartLibElement => conceptsPackageRegistry.PartLibElementConcept,
				KnownConceptKind.PartLibMass => conceptsPackageRegistry.PartLibMassConcept,
				KnownConceptKind.PartLibMaterial => conceptsPackageRegistry.PartLibMaterialConcept,
				KnownConceptKind.PartLibMethod => conceptsPackageRegistry.PartLibMethodConcept,
				KnownConceptKind.PartLibPresentation => conceptsPackageRegistry.PartLibPresentationConcept,
				KnownConceptKind.PartLibCoating => conceptsPackageRegistry.PartLibCoatingConcept,
				KnownConceptKind.PartLibComponentPresentation => conceptsPackageRegistry.PartLibComponentPresentationConcept,
				KnownConceptKind.PartLibSpcSection => conceptsPackageRegistry.PartLibSpcSectionConcept,
				KnownConceptKind.PartLibHotSpots => conceptsPackageRegistry.PartLibHotSpotsConcept,
				KnownConceptKind.PartLibHotSpot1 => conceptsPackageRegistry.PartLibHotSpot1Concept,
				KnownConceptKind.PartLibHotSpot2 => conceptsPackageRegistry.PartLibHotSpot2Concept,
				KnownConceptKind.PartLibHotSpot3 => conceptsPackageRegistry.PartLibHotSpot3Concept,
				KnownConceptKind.ManufacturersSuppliers => conceptsPackageRegistry.ManufacturersSuppliersConcept,
				KnownConceptKind.Manufacturer => conceptsPackageRegistry.ManufacturerConcept,
				KnownConceptKind.ProductManufacturerSupplier => conceptsPackageRegistry.ProductManufacturerSupplierConcept,
				KnownConceptKind.Integration => conceptsPackageRegistry.IntegrationConcept,
				KnownConceptKind.LinkTo1C => conceptsPackageRegistry.LinkTo1CConcept,
				KnownConceptKind.ExternalObjects => conceptsPackageRegistry.ExternalObjectsConcept,
				KnownConceptKind.Loodsman => conceptsPackageRegistry.LoodsmanConcept,
				KnownConceptKind.StandardPartClasses => conceptsPackageRegistry.StandardPartClassesConcept,
				KnownConceptKind.Ticket => Registry.TicketsModelRegistry.TicketConcept,
				KnownConceptKind.DynamicValueElementFactoryTableRow => conceptsPackageRegistry.DynamicValueElementFactoryTableRowConcept,
				KnownConceptKind.LoodsmanDocs => conceptsPackageRegistry.LoodsmanDocsConcept,
				KnownConceptKind.Product => conceptsPackageRegistry.ProductConcept,
				KnownConceptKind.Request => conceptsPackageRegistry.RequestConcept,
				KnownConceptKind.CoreExtension => conceptsPackageRegistry.CoreExtensionConcept,
				KnownConceptKind.AnyNonSecurable => conceptsPackageRegistry.AnyNonSecurableConcept,
				KnownConceptKind.Securable => conceptsPackageRegistry.SecurableConcept,
				KnownConceptKind.SecurableContainer => conceptsPackageRegistry.SecurableContainerConcept,
				KnownConceptKind.Nameable => conceptsPackageRegistry.NameableConcept,
				_ => throw new ArgumentOutOfRangeException(),
			};
			// The wrapper-level concept is passed to the factory as is. If the registry property
			// returned null for a kind, what comes back depends on CreateConcept.
			return Registry.Factory.CreateConcept(conceptObject);
		}

		/// <summary>
		/// Maps each KnownPropertyDefinitionKind to a wrapper property definition and wraps it.
		/// Most arms read propertyDefinitionsPackageRegistry, but Number, TicketNature,
		/// TicketInitiator, TicketCurrentAccountableUser, TicketStatus, TicketPriority and
		/// PlannedDateOfCompletion come from TicketsModelRegistry. Unlisted values throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public IPropertyDefinition GetKnownPropertyDefinition(KnownPropertyDefinitionKind definitionKind)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinitionsPackageRegistry propertyDefinitionsPackageRegistry = Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry;
			// Registry member names do not always match the enum names. For example, CreationDate
			// maps to DateOfCreationPropDef, ModificationDate to DateOfLastChangePropDef, and
			// FileSize to SizePropDef. Some arms read registry members without the PropDef suffix,
			// so when adding a kind, check the registry member name rather than copying the
			// pattern.
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition entity = definitionKind switch
			{
				KnownPropertyDefinitionKind.Name => propertyDefinitionsPackageRegistry.NamePropDef,
				KnownPropertyDefinitionKind.Description => propertyDefinitionsPackageRegistry.DescriptionPropDef,
				KnownPropertyDefinitionKind.Designation => propertyDefinitionsPackageRegistry.DesignationPropDef,
				KnownPropertyDefinitionKind.DesignationKd => propertyDefinitionsPackageRegistry.DesignationKdPropDef,
				KnownPropertyDefinitionKind.CreationDate => propertyDefinitionsPackageRegistry.DateOfCreationPropDef,
				KnownPropertyDefinitionKind.ModificationDate => propertyDefinitionsPackageRegistry.DateOfLastChangePropDef,
				KnownPropertyDefinitionKind.DocumentType => propertyDefinitionsPackageRegistry.DocumentTypePropDef,
				KnownPropertyDefinitionKind.FileSize => propertyDefinitionsPackageRegistry.SizePropDef,
				KnownPropertyDefinitionKind.Code => propertyDefinitionsPackageRegistry.CodePropDef,
				KnownPropertyDefinitionKind.UniqueId => propertyDefinitionsPackageRegistry.UniqueIdPropDef,
				KnownPropertyDefinitionKind.Applicability => propertyDefinitionsPackageRegistry.ApplicabilityPropDef,
				KnownPropertyDefinitionKind.PartLibCode => propertyDefinitionsPackageRegistry.PartLibCodePropDef,
				KnownPropertyDefinitionKind.PartLibLocation => propertyDefinitionsPackageRegistry.PartLibLocationPropDef,
				KnownPropertyDefinitionKind.PartLibMethodLocation => propertyDefinitionsPackageRegistry.PartLibMethodLocationPropDef,
				KnownPropertyDefinitionKind.PartLibMass => propertyDefinitionsPackageRegistry.PartLibMassPropDef,
				KnownPropertyDefinitionKind.PartLibProductClass => propertyDefinitionsPackageRegistry.PartLibProductClassPropDef,
				KnownPropertyDefinitionKind.PartLibProductGroup => propertyDefinitionsPackageRegistry.PartLibProductGroupPropDef,
				KnownPropertyDefinitionKind.OkpCode => propertyDefinitionsPackageRegistry.OkpCodePropDef,
				KnownPropertyDefinitionKind.Okpd2Code => propertyDefinitionsPackageRegistry.Okpd2CodePropDef,
				KnownPropertyDefinitionKind.Picture => propertyDefinitionsPackageRegistry.PicturePropDef,
				KnownPropertyDefinitionKind.Picture2 => propertyDefinitionsPackageRegistry.Picture2PropDef,
				KnownPropertyDefinitionKind.Picture3 => propertyDefinitionsPackageRegistry.Picture3PropDef,
				KnownPropertyDefinitionKind.PartLibDocDesignation => propertyDefinitionsPackageRegistry.PartLibDocDesignationPropDef,
				KnownPropertyDefinitionKind.PartLibDimensionType => propertyDefinitionsPackageRegistry.PartLibDimensionTypePropDef,
				KnownPropertyDefinitionKind.PartLibSpcSection => propertyDefinitionsPackageRegistry.PartLibSpcSectionPropDef,
				KnownPropertyDefinitionKind.PartLibSpcSubSection => propertyDefinitionsPackageRegistry.PartLibSpcSubSectionPropDef,
				KnownPropertyDefinitionKind.PartLibSpcNestedSection => propertyDefinitionsPackageRegistry.PartLibSpcNestedSectionPropDef,
				KnownPropertyDefinitionKind.PartLibSpcNestedBlock => propertyDefinitionsPackageRegistry.PartLibSpcNestedBlockPropDef,
				KnownPropertyDefinitionKind.PartLibSpcAdditionalBlock => propertyDefinitionsPackageRegistry.PartLibSpcAdditionalBlockPropDef,
				KnownPropertyDefinitionKind.PartLibSpcSectionName => propertyDefinitionsPackageRegistry.PartLibSpcSectionNamePropDef,
				KnownPropertyDefinitionKind.PartLibSpcColumns => propertyDefinitionsPackageRegistry.PartLibSpcColumnsPropDef,
				KnownPropertyDefinitionKind.PartLibView => propertyDefinitionsPackageRegistry.PartLibViewPropDef,
				KnownPropertyDefinitionKind.PartLibDetalization => propertyDefinitionsPackageRegistry.PartLibDetalizationPropDef,
				KnownPropertyDefinitionKind.PartLibFragmentName => propertyDefinitionsPackageRegistry.PartLibFragmentNamePropDef,
				KnownPropertyDefinitionKind.PartLibInstrument => propertyDefinitionsPackageRegistry.PartLibInstrumentPropDef,
				KnownPropertyDefinitionKind.PartLibShowAxis => propertyDefinitionsPackageRegistry.PartLibShowAxisPropDef,
				KnownPropertyDefinitionKind.PartLibUrl => propertyDefinitionsPackageRegistry.PartLibUrlPropDef,
				KnownPropertyDefinitionKind.PartLibMethodBody => propertyDefinitionsPackageRegistry.PartLibMethodBodyPropDef,
				KnownPropertyDefinitionKind.PartLibPresentationType => propertyDefinitionsPackageRegistry.PartLibPresentationTypePropDef,
				KnownPropertyDefinitionKind.PartLibTransferMSourceExternalVariables => propertyDefinitionsPackageRegistry.PartLibTransferMSourceExternalVariables,
				KnownPropertyDefinitionKind.PartLibTransferMSourceContent => propertyDefinitionsPackageRegistry.PartLibTransferMSourceContent,
				KnownPropertyDefinitionKind.DefaultView => propertyDefinitionsPackageRegistry.DefaultView,
				KnownPropertyDefinitionKind.PartLibHotPointAttrCode => propertyDefinitionsPackageRegistry.PartLibHotPointAttrCodePropDef,
				KnownPropertyDefinitionKind.PartLibHotPointAttrValue => propertyDefinitionsPackageRegistry.PartLibHotPointAttrValuePropDef,
				KnownPropertyDefinitionKind.PartLibHotPointHint => propertyDefinitionsPackageRegistry.PartLibHotPointHintPropDef,
				KnownPropertyDefinitionKind.PartLibHotPointKx => propertyDefinitionsPackageRegistry.PartLibHotPointKxPropDef,
				KnownPropertyDefinitionKind.PartLibHotPointKy => propertyDefinitionsPackageRegistry.PartLibHotPointKyPropDef,
				KnownPropertyDefinitionKind.PartLibHotPointKz => propertyDefinitionsPackageRegistry.PartLibHotPointKzPropDef,
				KnownPropertyDefinitionKind.PartLibHotPointTitle => propertyDefinitionsPackageRegistry.PartLibHotPointTitlePropDef,
				KnownPropertyDefinitionKind.PartLibHotPointVisible => propertyDefinitionsPackageRegistry.PartLibHotPointVisiblePropDef,
				KnownPropertyDefinitionKind.PartLibHotPointX => propertyDefinitionsPackageRegistry.PartLibHotPointXPropDef,
				KnownPropertyDefinitionKind.PartLibHotPointY => propertyDefinitionsPackageRegistry.PartLibHotPointYPropDef,
				KnownPropertyDefinitionKind.PartLibHotPointZ => propertyDefinitionsPackageRegistry.PartLibHotPointZPropDef,
				KnownPropertyDefinitionKind.EMail => propertyDefinitionsPackageRegistry.EmailPropDef,
				KnownPropertyDefinitionKind.Website => propertyDefinitionsPackageRegistry.WebSitePropDef,
				KnownPropertyDefinitionKind.Address => propertyDefinitionsPackageRegistry.AddressPropDef,
				KnownPropertyDefinitionKind.Logo => propertyDefinitionsPackageRegistry.LogoPropDef,
				KnownPropertyDefinitionKind.FullOrgName => propertyDefinitionsPackageRegistry.FullOrgNamePropDef,
				KnownPropertyDefinitionKind.Phone => propertyDefinitionsPackageRegistry.PhonePropDef,
				KnownPropertyDefinitionKind.Fax => propertyDefinitionsPackageRegistry.FaxPropDef,
				KnownPropertyDefinitionKind.DesignationK3D => propertyDefinitionsPackageRegistry.DesignationK3DPropDef,
				KnownPropertyDefinitionKind.DesignationSw => propertyDefinitionsPackageRegistry.DesignationSwPropDef,
				KnownPropertyDefinitionKind.Library1C => propertyDefinitionsPackageRegistry.Library1CPropDef,
				KnownPropertyDefinitionKind.Code1C => propertyDefinitionsPackageRegistry.Code1СPropDef,
				KnownPropertyDefinitionKind.Name1C => propertyDefinitionsPackageRegistry.Name1СPropDef,
				KnownPropertyDefinitionKind.PartLibConfiguration => propertyDefinitionsPackageRegistry.PartLibConfigurationPropDef,
				KnownPropertyDefinitionKind.PartLibExchangeFile => propertyDefinitionsPackageRegistry.PartLibExchangeFilePropDef,
				KnownPropertyDefinitionKind.ExternalParameters => propertyDefinitionsPackageRegistry.ExternalObjectsParamsPropDef,
				KnownPropertyDefinitionKind.ExternalLocation => propertyDefinitionsPackageRegistry.ExternalObjectsLocationPropDef,
				KnownPropertyDefinitionKind.LoodsmanName => propertyDefinitionsPackageRegistry.LoodsmanNamePropDef,
				KnownPropertyDefinitionKind.LoodsmanObject => propertyDefinitionsPackageRegistry.LoodsmanObjectPropDef,
				KnownPropertyDefinitionKind.LoodsmanVersion => propertyDefinitionsPackageRegistry.LoodsmanVersionPropDef,
				KnownPropertyDefinitionKind.LoodsmanType => propertyDefinitionsPackageRegistry.LoodsmanTypePropDef,
				KnownPropertyDefinitionKind.LoodmanNumericID => propertyDefinitionsPackageRegistry.LoodsmanNumericIDPropDef,
				KnownPropertyDefinitionKind.CutIntoSections => propertyDefinitionsPackageRegistry.CutIntoSectionsPropDef,
				KnownPropertyDefinitionKind.ProductNameInOrder => propertyDefinitionsPackageRegistry.ProductNameInOrderPropDef,
				KnownPropertyDefinitionKind.DeliveryDocumentType => propertyDefinitionsPackageRegistry.DeliveryDocumentTypePropDef,
				KnownPropertyDefinitionKind.OriginPlace => propertyDefinitionsPackageRegistry.OriginPlacePropDef,
				KnownPropertyDefinitionKind.Variant => propertyDefinitionsPackageRegistry.VariantPropDef,
				KnownPropertyDefinitionKind.Creator => propertyDefinitionsPackageRegistry.Creator,
				KnownPropertyDefinitionKind.Editor => propertyDefinitionsPackageRegistry.Editor,
				KnownPropertyDefinitionKind.PermanentRegistrationAddress => propertyDefinitionsPackageRegistry.PermanentRegistrationAddress,
				KnownPropertyDefinitionKind.ActualResidenceAddress => propertyDefinitionsPackageRegistry.ActualResidenceAddress,
				KnownPropertyDefinitionKind.EmailAddress => propertyDefinitionsPackageRegistry.EmailAddress,
				KnownPropertyDefinitionKind.DriverLicense => propertyDefinitionsPackageRegistry.DriverLicense,
				KnownPropertyDefinitionKind.Citizenship => propertyDefinitionsPackageRegistry.Citizenship,
				KnownPropertyDefinitionKind.EmailType => propertyDefinitionsPackageRegistry.EmailType,
				KnownPropertyDefinitionKind.IssueDate => propertyDefinitionsPackageRegistry.IssueDate,
				KnownPropertyDefinitionKind.PermanentRegistrationDate => propertyDefinitionsPackageRegistry.PermanentRegistrationDate,
				KnownPropertyDefinitionKind.BirthDate => propertyDefinitionsPackageRegistry.BirthDate,
				KnownPropertyDefinitionKind.ValidFrom => propertyDefinitionsPackageRegistry.ValidFrom,
				KnownPropertyDefinitionKind.IdentityDocumentType => propertyDefinitionsPackageRegistry.IdentityDocumentType,
				KnownPropertyDefinitionKind.IdentityDocument => propertyDefinitionsPackageRegistry.IdentityDocument,
				KnownPropertyDefinitionKind.PersonName => propertyDefinitionsPackageRegistry.PersonName,
				KnownPropertyDefinitionKind.InnSeriesNumber => propertyDefinitionsPackageRegistry.InnSeriesNumber,
				KnownPropertyDefinitionKind.WhomIssued => propertyDefinitionsPackageRegistry.WhomIssued,
				KnownPropertyDefinitionKind.SubdivisionCode => propertyDefinitionsPackageRegistry.SubdivisionCode,
				KnownPropertyDefinitionKind.ContactType => propertyDefinitionsPackageRegistry.ContactType,
				KnownPropertyDefinitionKind.BirthPlace => propertyDefinitionsPackageRegistry.BirthPlace,
				KnownPropertyDefinitionKind.Education => propertyDefinitionsPackageRegistry.Education,
				KnownPropertyDefinitionKind.PatronymicName => propertyDefinitionsPackageRegistry.PatronymicName,
				KnownPropertyDefinitionKind.Sex => propertyDefinitionsPackageRegistry.Sex,
				KnownPropertyDefinitionKind.MedicalInsurancePolicy => propertyDefinitionsPackageRegistry.MedicalInsurancePolicy,
				KnownPropertyDefinitionKind.InformationChangingName => propertyDefinitionsPackageRegistry.InformationChangingName,
				KnownPropertyDefinitionKind.FullName => propertyDefinitionsPackageRegistry.FullName,
				KnownPropertyDefinitionKind.CivilStatus => propertyDefinitionsPackageRegistry.CivilStatus,
				KnownPropertyDefinitionKind.SeriesNumber => propertyDefinitionsPackageRegistry.SeriesNumber,
				KnownPropertyDefinitionKind.Snils => propertyDefinitionsPackageRegistry.Snils,
				KnownPropertyDefinitionKind.Validity => propertyDefinitionsPackageRegistry.Validity,
				KnownPropertyDefinitionKind.ContactPhone => propertyDefinitionsPackageRegistry.ContactPhone,
				KnownPropertyDefinitionKind.ScientificDegreeRank => propertyDefinitionsPackageRegistry.ScientificDegreeRank,
				KnownPropertyDefinitionKind.Surname => propertyDefinitionsPackageRegistry.Surname,
				KnownPropertyDefinitionKind.Photo => propertyDefinitionsPackageRegistry.Photo,
				KnownPropertyDefinitionKind.Parameter => propertyDefinitionsPackageRegistry.Parameter,
				KnownPropertyDefinitionKind.EuropeanArticleNumber => propertyDefinitionsPackageRegistry.EuropeanArticleNumber,
				KnownPropertyDefinitionKind.ArticleNumber => propertyDefinitionsPackageRegistry.ArticleNumber,
				KnownPropertyDefinitionKind.Height => propertyDefinitionsPackageRegistry.Height,
				KnownPropertyDefinitionKind.PackingHeight => propertyDefinitionsPackageRegistry.PackingHeight,
				KnownPropertyDefinitionKind.GuaranteePeriod => propertyDefinitionsPackageRegistry.GuaranteePeriod,
				KnownPropertyDefinitionKind.Depth => propertyDefinitionsPackageRegistry.Depth,
				KnownPropertyDefinitionKind.ProductionDate => propertyDefinitionsPackageRegistry.ProductionDate,
				KnownPropertyDefinitionKind.Length => propertyDefinitionsPackageRegistry.Length,
				KnownPropertyDefinitionKind.PackageLength => propertyDefinitionsPackageRegistry.PackageLength,
				KnownPropertyDefinitionKind.ManufacturerCode => propertyDefinitionsPackageRegistry.ManufacturerCode,
				KnownPropertyDefinitionKind.CompleteSet => propertyDefinitionsPackageRegistry.CompleteSet,
				KnownPropertyDefinitionKind.GrossMass => propertyDefinitionsPackageRegistry.GrossMass,
				KnownPropertyDefinitionKind.NetMass => propertyDefinitionsPackageRegistry.NetMass,
				KnownPropertyDefinitionKind.ModelName => propertyDefinitionsPackageRegistry.ModelName,
				KnownPropertyDefinitionKind.ValueAddedTax => propertyDefinitionsPackageRegistry.ValueAddedTax,
				KnownPropertyDefinitionKind.Volume => propertyDefinitionsPackageRegistry.Volume,
				KnownPropertyDefinitionKind.Manufacturer => propertyDefinitionsPackageRegistry.Manufacturer,
				KnownPropertyDefinitionKind.Series => propertyDefinitionsPackageRegistry.Series,
				KnownPropertyDefinitionKind.ExpirationDate => propertyDefinitionsPackageRegistry.ExpirationDate,
				KnownPropertyDefinitionKind.ServiceLife => propertyDefinitionsPackageRegistry.ServiceLife,
				KnownPropertyDefinitionKind.CountryManufacturer => propertyDefinitionsPackageRegistry.CountryManufacturer,
				KnownPropertyDefinitionKind.StorageTemperature => propertyDefinitionsPackageRegistry.StorageTemperature,
				KnownPropertyDefinitionKind.Colour => propertyDefinitionsPackageRegistry.Colour,
				KnownPropertyDefinitionKind.Price => propertyDefinitionsPackageRegistry.Price,
				KnownPropertyDefinitionKind.Width => propertyDefinitionsPackageRegistry.Width,
				KnownPropertyDefinitionKind.PackingWidth => propertyDefinitionsPackageRegistry.PackingWidth,
				KnownPropertyDefinitionKind.Barcode => propertyDefinitionsPackageRegistry.Barcode,
				KnownPropertyDefinitionKind.Number => Registry.TicketsModelRegistry.NumberPropertyDefinition,
				KnownPropertyDefinitionKind.TicketNature => Registry.TicketsModelRegistry.TicketNaturePropertyDefinition,
				KnownPropertyDefinitionKind.TicketInitiator => Registry.TicketsModelRegistry.TicketInitiatorPropertyDefinition,
				KnownPropertyDefinitionKind.TicketCurrentAccountableUser => Registry.TicketsModelRegistry.TicketCurrentAccountableUserPropertyDefinition,
				KnownPropertyDefinitionKind.TicketStatus => Registry.TicketsModelRegistry.TicketStatusPropertyDefinition,
				KnownPropertyDefinitionKind.TicketPriority => Registry.TicketsModelRegistry.TicketPriorityPropertyDefinition,
				KnownPropertyDefinitionKind.PlannedDateOfCompletion => Registry.TicketsModelRegistry.PlannedDateOfCompletionPropertyDefinition,
				KnownPropertyDefinitionKind.Note => propertyDefinitionsPackageRegistry.Note,
				KnownPropertyDefinitionKind.Distributor => propertyDefinitionsPackageRegistry.Distributor,
				KnownPropertyDefinitionKind.DocumentClass => propertyDefinitionsPackageRegistry.DocumentClass,
				KnownPropertyDefinitionKind.NumberDesignationDocument => propertyDefinitionsPackageRegistry.NumberDesignationDocument,
				KnownPropertyDefinitionKind.ChangeType => propertyDefinitionsPackageRegistry.ChangeType,
				KnownPropertyDefinitionKind.KgsGroup => propertyDefinitionsPackageRegistry.KgsGroup,
				KnownPropertyDefinitionKind.MksCode => propertyDefinitionsPackageRegistry.MksCode,
				KnownPropertyDefinitionKind.OksCode => propertyDefinitionsPackageRegistry.OksCode,
				KnownPropertyDefinitionKind.ApprovingAuthority => propertyDefinitionsPackageRegistry.ApprovingAuthority,
				KnownPropertyDefinitionKind.PublicationInfo => propertyDefinitionsPackageRegistry.PublicationInfo,
				KnownPropertyDefinitionKind.DeveloperDocument => propertyDefinitionsPackageRegistry.DeveloperDocument,
				KnownPropertyDefinitionKind.Approved => propertyDefinitionsPackageRegistry.Approved,
				KnownPropertyDefinitionKind.StartDate => propertyDefinitionsPackageRegistry.StartDate,
				KnownPropertyDefinitionKind.FinishDate => propertyDefinitionsPackageRegistry.FinishDate,
				KnownPropertyDefinitionKind.ChangeRevisionDate => propertyDefinitionsPackageRegistry.ChangeRevisionDate,
				KnownPropertyDefinitionKind.AcceptanceApprovalDate => propertyDefinitionsPackageRegistry.AcceptanceApprovalDate,
				KnownPropertyDefinitionKind.ComplianceDocument => propertyDefinitionsPackageRegistry.ComplianceDocument,
				KnownPropertyDefinitionKind.ReplacedByInsteadOf => propertyDefinitionsPackageRegistry.ReplacedByInsteadOf,
				KnownPropertyDefinitionKind.ReplacementDocument => propertyDefinitionsPackageRegistry.ReplacementDocument,
				KnownPropertyDefinitionKind.ReplacementDocuments => propertyDefinitionsPackageRegistry.ReplacementDocuments,
				KnownPropertyDefinitionKind.ChangeNumber => propertyDefinitionsPackageRegistry.ChangeNumber,
				KnownPropertyDefinitionKind.ApplicationFeatures => propertyDefinitionsPackageRegistry.ApplicationFeatures,
				KnownPropertyDefinitionKind.DsopBelonging => propertyDefinitionsPackageRegistry.DsopBelonging,
				KnownPropertyDefinitionKind.DocumentStatus => propertyDefinitionsPackageRegistry.DocumentStatus,
				KnownPropertyDefinitionKind.HarmonizationDegree => propertyDefinitionsPackageRegistry.HarmonizationDegree,
				KnownPropertyDefinitionKind.DegreeComplianceStandard => propertyDefinitionsPackageRegistry.DegreeComplianceStandard,
				KnownPropertyDefinitionKind.ProcedureApplicationDocument => propertyDefinitionsPackageRegistry.ProcedureApplicationDocument,
				KnownPropertyDefinitionKind.ApprovedDocument => propertyDefinitionsPackageRegistry.ApprovedDocument,
				KnownPropertyDefinitionKind.DocumentIndex => propertyDefinitionsPackageRegistry.DocumentIndex,
				KnownPropertyDefinitionKind.LoodsmanDocGuid => propertyDefinitionsPackageRegistry.LoodsmanDocGuid,
				KnownPropertyDefinitionKind.LoodsmanDocKeyAttr => propertyDefinitionsPackageRegistry.LoodsmanDocKeyAttr,
				KnownPropertyDefinitionKind.LoodsmanDocType => propertyDefinitionsPackageRegistry.LoodsmanDocType,
				KnownPropertyDefinitionKind.LoodsmanDocVersion => propertyDefinitionsPackageRegistry.LoodsmanDocVersion,
				KnownPropertyDefinitionKind.DynamicValueDimensionType => propertyDefinitionsPackageRegistry.DynamicValueDimensionTypePropDef,
				KnownPropertyDefinitionKind.DynamicValueDesignationK3d => propertyDefinitionsPackageRegistry.DynamicValueDesignationK3dPropDef,
				KnownPropertyDefinitionKind.ElementFactoryCode => propertyDefinitionsPackageRegistry.ElementFactoryCodePropDef,
				KnownPropertyDefinitionKind.LoodsmanSrcDocsTable => propertyDefinitionsPackageRegistry.LoodsmanSrcDocsTable,
				KnownPropertyDefinitionKind.LoodsmanDocName => propertyDefinitionsPackageRegistry.LoodsmanDocName,
				KnownPropertyDefinitionKind.ElementDisplayName => propertyDefinitionsPackageRegistry.ElementDisplayNamePropDef,
				KnownPropertyDefinitionKind.ViewpointFilePath => propertyDefinitionsPackageRegistry.ViewpointFilePathPropDef,
				KnownPropertyDefinitionKind.ViewpointFileName => propertyDefinitionsPackageRegistry.ViewpointFileNamePropDef,
				_ => throw new ArgumentOutOfRangeException(),
			};
			// Unlike the concept, link, role and permission lookups, this uses the generic
			// Factory.Create and an `as` cast. The result is null whenever the created object does
			// not implement IPropertyDefinition.
			return Registry.Factory.Create(entity) as IPropertyDefinition;
		}

		/// <summary>
		/// Maps the four known link kinds to links package registry objects and wraps them with
		/// CreateLinkDefinition. Any other enum value throws ArgumentOutOfRangeException.
		/// </summary>
		public ILinkDefinition GetKnownLinkDefinition(KnownLinkDefinitionKind linkKind)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinksPackageRegistry linksPackageRegistry = Registry.PropertiesModelRegistry.LinksPackageRegistry;
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition linkDefinitionObject = linkKind switch
			{
				KnownLinkDefinitionKind.MaterialPart => linksPackageRegistry.PartLibMaterialLink,
				KnownLinkDefinitionKind.ProductManufacturer => linksPackageRegistry.ProductManufacturerLink,
				KnownLinkDefinitionKind.SpecificationObjectSettingsTemplate => linksPackageRegistry.SpecificationObjectSettingsTemplate,
				KnownLinkDefinitionKind.ConsistOf => linksPackageRegistry.ConsistOfLink,
				_ => throw new ArgumentOutOfRangeException(),
			};
			return Registry.Factory.CreateLinkDefinition(linkDefinitionObject);
		}

		/// <summary>
		/// Roles are read from the security model registry reached through PropertiesModelRegistry.
		/// Only Administrators, Experts, Users and TicketsAdministrators are mapped, and anything
		/// else throws.
		/// </summary>
		public IRole GetKnownRole(KnownRoleKind roleKind)
		{
			Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityModelRegistry securityModelRegistry = Registry.PropertiesModelRegistry.SecurityModelRegistry;
			Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole roleObject = roleKind switch
			{
				KnownRoleKind.Administrators => securityModelRegistry.AdministratorsRole,
				KnownRoleKind.Experts => securityModelRegistry.ExpertsRole,
				KnownRoleKind.Users => securityModelRegistry.UsersRole,
				KnownRoleKind.TicketsAdministrators => securityModelRegistry.TicketsAdministratorsRole,
				_ => throw new ArgumentOutOfRangeException(),
			};
			return Registry.Factory.CreateRole(roleObject);
		}

		/// <summary>
		/// Maps each known permission kind to the matching security model registry member and wraps
		/// it with CreatePermission. Some registry members carry a Permission suffix and some do
		/// not, so the names cannot be derived from the enum mechanically.
		/// </summary>
		public IPermission GetKnownPermission(KnownPermissionKind permissionKind)
		{
			Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityModelRegistry securityModelRegistry = Registry.PropertiesModelRegistry.SecurityModelRegistry;
			Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermission permissionObject = permissionKind switch
			{
				KnownPermissionKind.AddLibraryComponents => securityModelRegistry.AddLibraryComponentsPermission,
				KnownPermissionKind.EditApplicability => securityModelRegistry.EditApplicabilityPermission,
				KnownPermissionKind.VerticalAdministration => securityModelRegistry.VerticalAdministrationPermission,
				KnownPermissionKind.VerticalEditreports => securityModelRegistry.VerticalEditreportsPermission,
				KnownPermissionKind.CuttingModesAdministration => securityModelRegistry.CuttingModesAdministrationPermission,
				KnownPermissionKind.WeldingAdministration => securityModelRegistry.WeldingAdministrationPermission,
				KnownPermissionKind.ModnormAdministration => securityModelRegistry.ModnormAdministrationPermission,
				KnownPermissionKind.WorknormAdministration => securityModelRegistry.WorknormAdministrationPermission,
				KnownPermissionKind.UseAllTypesizesTab => securityModelRegistry.UseAllTypesizesTabPermission,
				KnownPermissionKind.EditRestrictiveLists => securityModelRegistry.EditRestrictiveLists,
				KnownPermissionKind.ObjectInAllRestrictiveLists => securityModelRegistry.ObjectInAllRestrictiveLists,
				KnownPermissionKind.UseAllTicketsCategory => securityModelRegistry.UseAllTicketsCategory,
				KnownPermissionKind.ObjectsWithoutRestrictiveLists => securityModelRegistry.ObjectsWithoutRestrictiveLists,
				KnownPermissionKind.UseConstructorComponentsTab => securityModelRegistry.UseConstructorComponentsTab,
				_ => throw new ArgumentOutOfRangeException(),
			};
			return Registry.Factory.CreatePermission(permissionObject);
		}

		/// <summary>
		/// Resolves the location string through LocationHelper with the given options, then wraps
		/// the wrapper-level result. The `as` cast gives null when the factory's object is not an
		/// ILocateableApiObject.
		/// </summary>
		public ILocateableApiObject Locate(string location, LocateOptions options = LocateOptions.None)
		{
			Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject apiObject = _locationHelper.GetLocationableObject(location, options);
			return Registry.Factory.Create(apiObject) as ILocateableApiObject;
		}

		/// <summary>
		/// Returns 0 for identical strings, 1 when two different strings locate objects with equal
		/// identifiers, and -1 in every other case. For example, ("x", "x") gives 0 without any
		/// lookup, and (null, "x") gives -1. Two distinct spellings that resolve to the same object
		/// give 1. The result does not depend on argument order, so the method reports sameness
		/// rather than a sort order.
		/// </summary>
		public int CompareLocations(string locationA, string locationB)
		{
			// String equality also covers both arguments being null, which returns 0 here before
			// the empty checks run.
			if (locationA == locationB)
			{
				return 0;
			}

			// After the equality check, one empty or null side is enough to return -1. Locate is
			// never called with an empty string from this method.
			if (string.IsNullOrEmpty(locationA) || string.IsNullOrEmpty(locationB))
			{
				return -1;
			}

			// Both lookups use the same fixed LocateWrapperOptions value, converted through
			// ToLocateOptions. The caller's options play no part in the comparison.
			LocateOptions locateOptions = ((Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.LocateWrapperOptions)5).ToLocateOptions();
			ILocateableApiObject locateableApiObjectA = Locate(locationA, locateOptions);
			ILocateableApiObject locateableApiObjectB = Locate(locationB, locateOptions);
			// A location that cannot be resolved makes the pair unequal, even if the other side
			// resolves.
			if (locateableApiObjectA == null || locateableApiObjectB == null)
			{
				return -1;
			}

			// Objects are compared by Identifier rather than by reference, so two wrapper
			// instances for the same model object still count as matching.
			if (!locateableApiObjectA.Identifier.Equals(locateableApiObjectB.Identifier))
			{
				return -1;
			}

			return 1;
		}

		/// <summary>
		/// Each input location is first preprocessed by LocationHelper with the options and then
		/// passed to Locate with the same options. The returned list has one entry per input, in
		/// input order, and keeps null entries for locations that did not resolve.
		/// </summary>
		public IReadOnlyList<ILocateableApiObject> LocateObjects(IEnumerable<string> locations, LocateOptions options = LocateOptions.None)
		{
			// Select is lazy. Preprocessing actually happens while AddRange enumerates the second
			// Select, interleaved with each Locate call. A null locations sequence makes Select
			// throw ArgumentNullException.
			IEnumerable<string> preprocessedLocations = locations.Select((string location) => _locationHelper.PreprocessLocation(location, options));
			List<ILocateableApiObject> locatedObjects = new List<ILocateableApiObject>();
			locatedObjects.AddRange(preprocessedLocations.Select((string t) => Locate(t, options)));
			return locatedObjects;
		}

		public bool IsValidLocation(string location)
		{
			// Asks each registered location strategy in turn and returns true on the first one
			// that yields a non-null object. Any stops there, so later strategies are not
			// consulted. The strategies receive a fixed LocateWrapperOptions value, not
			// LocateOptions.
			return Registry.LocationStrategies.Any((ILocateStrategy locateStrategy) => locateStrategy.Locate(location, (Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.LocateWrapperOptions)1) != null);
		}

		public string RepairLocation(string location)
		{
			// Delegates entirely to the static RepairPartLibLocation.RepairLoc. This object
			// contributes neither state nor options to the result.
			return RepairPartLibLocation.RepairLoc(location);
		}

		/// <summary>
		/// Finds an object by Guid among the runtime classes that can hold the type T asks for. The
		/// ObjectType comes from GetObjectType, so an interface it cannot map throws
		/// ArgumentOutOfRangeException before any lookup. Guid.Empty returns null at once.
		/// </summary>
		public T Get<T>(Guid objectId) where T : class, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId
		{
			if (objectId == Guid.Empty)
			{
				return null;
			}

			ObjectType objectType = GetObjectType(typeof(T));
			IEnumerable<IRunTimeClass> implementors = null;
			short shortClassId;
			// First choice: if the id mapper knows a short class id for the ObjectType and the
			// model manager has that class, its implementors are searched. The `&&` means
			// TryGetClass runs only when the short id was found.
			if (Registry.Factory.ObjectIdMapper.TryGetShortClassId(objectType, out shortClassId) && ((Welletec.Polynom.Engine.Core.Interfaces.ICoreObjectManagerBase)Registry.CoreObjectManager).ModelManager.TryGetClass(shortClassId, out IRunTimeClass runTimeClass))
			{
				implementors = ((IRunTimeClassifier)runTimeClass).Implementors;
			}

			// Fallback when the mapper or model manager gave nothing. Interface-like ObjectTypes
			// take the implementors of the matching runtime interface proxy. For example,
			// InterfaceDocumentOwner uses IDocumentOwnerDataProxy.
			if (implementors == null)
			{
				switch (objectType)
				{
					case ObjectType.InterfacePropertyOwner:
						implementors = ((IRunTimeClassifier)IPropertyOwnerDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceFormulaAppointer:
						implementors = ((IRunTimeClassifier)IFormulaAppointerDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceLocateableApiObject:
						implementors = ((IRunTimeClassifier)ILocationableObjectDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceApplicableApiObject:
						implementors = ((IRunTimeClassifier)IApplicableApiObjectDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceConceptAppointer:
						implementors = ((IRunTimeClassifier)IConceptAppointerDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceDocumentOwner:
						implementors = ((IRunTimeClassifier)IDocumentOwnerDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceAbleToHaveUniqueId:
						implementors = ((IRunTimeClassifier)IAbleToHaveUniqueIdDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceAbleToHaveId:
						implementors = ((IRunTimeClassifier)IAbleToHaveIdDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceContract:
						implementors = ((IRunTimeClassifier)IContractDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceGroupPropertyOwner:
						implementors = ((IRunTimeClassifier)IGroupPropertyOwnerDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.BaseGroup:
						implementors = ((IRunTimeClassifier)IBaseGroupDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.BaseCatalog:
						implementors = ((IRunTimeClassifier)IBaseCatalogDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceStructureItemWithSecurity:
						// The structure-item-with-security case searches the union of
						// catalog-with-security and group-with-security implementors. Classes
						// implementing both appear once.
						implementors = ((IRunTimeClassifier)ICatalogWithSecurityDataProxy.RunTimeInterface()).Implementors.Union(((IRunTimeClassifier)IGroupWithSecurityDataProxy.RunTimeInterface()).Implementors);
						break;
					case ObjectType.InterfaceCatalogWithSecurity:
						implementors = ((IRunTimeClassifier)ICatalogWithSecurityDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceGroupWithSecurity:
						implementors = ((IRunTimeClassifier)IGroupWithSecurityDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceLinkScope:
						implementors = ((IRunTimeClassifier)IScopeDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceSerialNumberOwner:
						implementors = ((IRunTimeClassifier)ISerialNumberOwnerDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceAbleToHaveClassId:
						implementors = ((IRunTimeClassifier)IAbleToHaveClassIdDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.ContractPropertySource:
						implementors = ((IRunTimeClassifier)IContractPropertySourceDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceAbleToBeRecent:
						implementors = ((IRunTimeClassifier)IAbleToBeRecentDataProxy.RunTimeInterface()).Implementors;
						break;
					case ObjectType.InterfaceAbleToBeFavorite:
						implementors = ((IRunTimeClassifier)IAbleToBeFavoriteDataProxy.RunTimeInterface()).Implementors;
						break;
					// Any ObjectType without its own case searches every implementor of the
					// able-to-have-id interface, the widest set this switch offers.
					default:
						implementors = ((IRunTimeClassifier)IAbleToHaveIdDataProxy.RunTimeInterface()).Implementors;
						break;
				}
			}

			// Only the first branch can leave implementors null, for example if the classifier's
			// Implementors is null. Every fallback arm assigns a value.
			if (implementors == null)
			{
				return null;
			}

			// The id and candidate classes go to the properties model registry. The found wrapper
			// object is wrapped by the factory, and the `as T` cast turns a type mismatch into
			// null rather than an exception.
			Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId ableToHaveIdObject = ((IModelRegistry)Registry.PropertiesModelRegistry).GetAbleToHaveIdObject(objectId, implementors);
			return Registry.Factory.Create(ableToHaveIdObject) as T;
		}

		/// <summary>
		/// Finds an object from an ApiObjectIdentifier's ObjectType and ObjectId. The generic
		/// parameter only affects the final cast, not which registries are searched. An empty
		/// identifier returns null.
		/// </summary>
		public T Get<T>(ApiObjectIdentifier objectIdenitifier) where T : class, IApiObject
		{
			if (objectIdenitifier.IsEmpty)
			{
				return null;
			}

			ObjectType objectType = objectIdenitifier.ObjectType;
			short shortClassId;
			if (Registry.Factory.ObjectIdMapper.TryGetShortClassId(objectType, out shortClassId))
			{
				// The core identifier combines the short class id from the mapper with the
				// identifier's Guid. If the mapper has no short id for the type, the method
				// returns null without searching.
				CoreObjectIdentifier coreObjectIdentifier = CoreObjectIdentifier.Create(shortClassId, objectIdenitifier.ObjectId);
				// The event log records registry is asked first, and the tickets model registry
				// only when that returns null. An object held in neither of these two registries
				// is not found by this overload.
				IModelObject modelObject = ((IModelRegistry)Registry.EventLogRecordsModelRegistry).GetObject(coreObjectIdentifier) ?? ((IModelRegistry)Registry.TicketsModelRegistry).GetObject(coreObjectIdentifier);
				return Registry.Factory.Create(modelObject) as T;
			}

			return null;
		}

		/// <summary>
		/// Same lookup as the generic overload, cast to IApiObject. GetObjects uses this overload
		/// through a method group.
		/// </summary>
		public IApiObject Get(ApiObjectIdentifier objectIdentifier)
		{
			if (objectIdentifier.IsEmpty)
			{
				return null;
			}

			ObjectType objectType = objectIdentifier.ObjectType;
			short shortClassId;
			if (Registry.Factory.ObjectIdMapper.TryGetShortClassId(objectType, out shortClassId))
			{
				CoreObjectIdentifier coreObjectIdentifier = CoreObjectIdentifier.Create(shortClassId, objectIdentifier.ObjectId);
				IModelObject modelObject = ((IModelRegistry)Registry.EventLogRecordsModelRegistry).GetObject(coreObjectIdentifier) ?? ((IModelRegistry)Registry.TicketsModelRegistry).GetObject(coreObjectIdentifier);
				return Registry.Factory.Create(modelObject) as IApiObject;
			}

			return null;
		}

		/// <summary>
		/// Duplicate identifiers are collapsed by the HashSet before any lookup, so each distinct
		/// object is fetched once. Identifiers that resolve to null are dropped. The list can
		/// therefore be shorter than the input, and its order follows HashSet enumeration rather
		/// than input order.
		/// </summary>
		public IReadOnlyList<IApiObject> GetObjects(IEnumerable<ApiObjectIdentifier> objectIdentifiers)
		{
			HashSet<ApiObjectIdentifier> objectIdentifierSet = new HashSet<ApiObjectIdentifier>(objectIdentifiers);

			return objectIdentifierSet
				.Select(Get)
				.Where(apiObjectData => apiObjectData != null)
				.ToList();
		}

		/// <summary>
		/// Same shape as the identifier overload: distinct Guids only, each resolved through
		/// Get&lt;T&gt;(Guid), with null results removed. Because Get&lt;T&gt; calls GetObjectType
		/// on every item, an unmappable T throws on the first id rather than returning an empty
		/// list.
		/// </summary>
		public IReadOnlyList<T> GetObjects<T>(IEnumerable<Guid> objectIds) where T : class, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId
		{
			HashSet<Guid> objectIdSet = new HashSet<Guid>(objectIds);

			return objectIdSet
				.Select(Get<T>)
				.Where(apiObjectData => apiObjectData != null)
				.ToList();
		}

		/// <summary>
		/// Unlike the Guid and identifier overloads, absolute codes are not de-duplicated. A code
		/// listed twice yields its object twice, and codes that resolve to nothing are dropped.
		/// </summary>
		public IReadOnlyList<T> GetObjects<T>(IEnumerable<string> absoluteCodes) where T : class, IAbsoluteCodeableApiObject
		{
			return absoluteCodes
				.Select(Get<T>)
				.Where(apiObjectData => apiObjectData != null)
				.ToList();
		}

		/// <summary>
		/// Resolves an absolute code through GetByAbsoluteCode using the ObjectType mapped from T.
		/// A null or empty code returns null before GetObjectType runs, so an unmappable T only
		/// throws for a non-empty code.
		/// </summary>
		public T Get<T>(string absoluteCode) where T : class, IAbsoluteCodeableApiObject
		{
			if (string.IsNullOrEmpty(absoluteCode))
			{
				return null;
			}

			ObjectType objectType = GetObjectType(typeof(T));
			object byAbsoluteCode = GetByAbsoluteCode(objectType, absoluteCode);
			return Registry.Factory.Create(byAbsoluteCode) as T;
		}


		/// <summary>
		/// Looks an object up by its plain code. T selects which registry is searched through
		/// GetObjectType and GetApiObjectByCode. Types that GetApiObjectByCode does not list reach
		/// its default and give null to the factory.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public T GetByCode<T>(string code) where T : class, ICodeableApiObject
		{
			if (string.IsNullOrEmpty(code))
			{
				return null;
			}

			ObjectType objectType = GetObjectType(typeof(T));
			object apiObjectByCode = GetApiObjectByCode(objectType, code);
			return Registry.Factory.Create(apiObjectByCode) as T;
		}

		/// <summary>
		/// Asks the standard references package registry for the classification item with this
		/// unique id and wraps it as an element. Null or empty input returns null without touching
		/// the registry.
		/// </summary>
		public IElement GetByUniqueId(string uniqueId)
		{
			if (string.IsNullOrEmpty(uniqueId))
			{
				return null;
			}

			Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement classificationItemByUniqueId = Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.GetClassificationItemByUniqueId(uniqueId);
			return Registry.Factory.CreateElement(classificationItemByUniqueId);
		}

		/// <summary>
		/// Runs a full-text search and wraps the resulting scope. It returns null when no search
		/// engine registry is present or it has not finished initializing, so callers must handle
		/// null instead of an empty scope.
		/// </summary>
		public IPropertyOwnerScope Search(string searchText)
		{
			ISearchEngineRegistry searchEngineRegistry = Registry.SearchEngineRegistry;
			if (searchEngineRegistry == null || !searchEngineRegistry.Initialized)
			{
				return null;
			}

			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope fullTextSearchScope = searchEngineRegistry.GetFullTextSearchScope(searchText);
			return Registry.Factory.Create(fullTextSearchScope) as IPropertyOwnerScope;
		}

		/// <summary>
		/// Refreshes the properties object space first and the event log records registry second.
		/// Callers that read both after Refresh see both updated.
		/// </summary>
		public void Refresh()
		{
			Registry.PropertiesModelRegistry.UpdateObjectSpace();
			Registry.EventLogRecordsModelRegistry.Update();
		}

		/// <summary>
		/// Creates a standard reference and then adjusts it. When HasId accepts the given id, that
		/// id is used; otherwise CombGuidHelper supplies a new one. The creation runs inside the
		/// reference logger's LogCreating callback, so the logger wraps the actual creation.
		/// </summary>
		public IReference CreateReference(string name, int? iconCode = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent, Guid? documentCatalogId = null, Guid? viewpointCatalogId = null)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference reference = Registry.EventLoggersSource.ReferenceLogger.LogCreating(() => Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.CreateReference(id.HasId() ? id.Value : CombGuidHelper.NewGuid(), name));
			if (iconCode.HasValue)
			{
				reference.IconCode = iconCode.Value;
			}

			// A supplied document catalog id replaces the reference's current document catalog.
			// The existing one is deleted first, then a new catalog is created with the given id.
			// Without the delete, the reference would hold its original catalog alongside the
			// requested one.
			if (documentCatalogId.HasValue)
			{
				reference.DocumentCatalog.Delete();
				reference.CreateDocumentCatalog(documentCatalogId.Value);
			}

			// Same replacement as the document catalog: the current viewpoint catalog is deleted,
			// then one is created with the caller's id.
			if (viewpointCatalogId.HasValue)
			{
				reference.ViewpointCatalog.Delete();
				reference.CreateViewpointCatalog(viewpointCatalogId.Value);
			}

			return Registry.Factory.CreateReference(reference);
		}

		/// <summary>
		/// Builds a complex search condition with the requested storage type, which defaults to
		/// Transient. It is created with the given id when HasId accepts it, otherwise without one.
		/// Conditions are added in enumeration order, each unwrapped through WrapperCondition.
		/// </summary>
		public IComplexCondition CreateComplexCondition(IntersectionType intersectionType, IEnumerable<ICondition> conditions = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient)
		{
			Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType coreStorageType = storageType.FromObjectStorageType();
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISearchPackageRegistry searchPackageRegistry = Registry.PropertiesModelRegistry.SearchPackageRegistry;
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComplexCondition complexCondition = (id.HasId() ? searchPackageRegistry.CreateComplexCondition(id.Value, coreStorageType) : searchPackageRegistry.CreateComplexCondition(coreStorageType));
			if (conditions != null)
			{
				foreach (ICondition condition in conditions)
				{
					complexCondition.AddCondition(condition.WrapperCondition);
				}
			}
			// The wrapper stores the intersection as a bool: true for IntersectionType.And and
			// false for any other value. Adding a new IntersectionType member would silently map
			// it to false.
			complexCondition.IntersectionType = intersectionType == IntersectionType.And;
			return Registry.Factory.CreateComplexCondition(complexCondition);
		}

		/// <summary>
		/// Creates a root concept, or a sub-concept of superConcept when one is given, inside the
		/// concept logger's LogCreating callback. An id is used when HasId accepts it. Code and
		/// description are applied afterwards only when they contain non-whitespace text, so "" and
		/// "  " leave the defaults in place.
		/// </summary>
		public IConcept CreateConcept(string name, string code = null, IConcept superConcept = null, string description = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept wrapperSuperConcept = null;
			if (superConcept != null)
			{
				wrapperSuperConcept = superConcept.WrapperConcept;
			}

			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConceptsPackageRegistry conceptsPackageRegistry = Registry.PropertiesModelRegistry.ConceptsPackageRegistry;
			// When superConcept is present, the sub-concept is created on its WrapperConcept, and
			// the name and optional id are passed through. With no superConcept, the package
			// registry creates a root concept instead.
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept concept = Registry.EventLoggersSource.ConceptLogger.LogCreating(() => superConcept != null ? ((wrapperSuperConcept != null) ? (id.HasId() ? wrapperSuperConcept.CreateSubConcept(id.Value, name) : wrapperSuperConcept.CreateSubConcept(name)) : null) : (id.HasId() ? conceptsPackageRegistry.CreateRootConcept(id.Value, name) : conceptsPackageRegistry.CreateRootConcept(name)));
			if (!string.IsNullOrWhiteSpace(code))
			{
				concept.Code = code;
			}

			if (!string.IsNullOrWhiteSpace(description))
			{
				concept.Description = description;
			}

			return Registry.Factory.CreateConcept(concept);
		}

		/// <summary>
		/// The classification tree is built by TreeRegistry with the given options, Default if
		/// omitted, and then wrapped by the factory.
		/// </summary>
		public IClassificationTree CreateClassificationTree(ClassificationTreeOptions options = ClassificationTreeOptions.Default)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree classificationTree = Registry.TreeRegistry.CreateClassificationTree(options);
			return Registry.Factory.CreateClassificationTree(classificationTree);
		}

		/// <summary>
		/// Same TreeRegistry-then-factory pattern as the other tree builders; the options default
		/// to ShowFormulas.
		/// </summary>
		public IFormulaTree CreateFormulaTree(FormulaTreeOptions options = FormulaTreeOptions.ShowFormulas)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView.FormulaTree formulaTree = Registry.TreeRegistry.CreateFormulaTree(options);
			return Registry.Factory.CreateFormulaTree(formulaTree);
		}

		/// <summary>
		/// The concept classification tree is built by TreeRegistry; its options default to
		/// ShowNameAndDescription.
		/// </summary>
		public IConceptClassificationTree CreateConceptClassificationTree(ConceptClassificationTreeOptions options = ConceptClassificationTreeOptions.ShowNameAndDescription)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptClassificationTree treeView = Registry.TreeRegistry.CreateConceptClassificationTree(options);
			return Registry.Factory.CreateConceptClassificationTree(treeView);
		}

		/// <summary>
		/// All filters are passed through to TreeRegistry unchanged. That includes the scopes, the
		/// concepts to exclude and the allowed property types, any of which may be null.
		/// </summary>
		public IConceptPropertySourceTree CreateConceptPropertySourceTree(IEnumerable<IPropertyOwnerScope> scopes = null, ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.None, IEnumerable<IConcept> exceptConcepts = null, IEnumerable<PropertyType> allowedPropertyTypes = null)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView.ConceptPropertySourceTree treeView = Registry.TreeRegistry.CreateConceptPropertySourceTree(scopes, options, exceptConcepts, allowedPropertyTypes);
			return Registry.Factory.CreateConceptPropertySourceTree(treeView);
		}

		/// <summary>
		/// Scopes, options and the optional multiplicity filter go to TreeRegistry unchanged; the
		/// factory wraps the linkable-ends tree it returns.
		/// </summary>
		public ILinkableEndsTree CreateLinkableEndsTree(IEnumerable<IPropertyOwnerScope> scopes, LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity> showMultiplicities = null)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkableEndsTree treeView = Registry.TreeRegistry.CreateLinkableEndsTree(scopes, options, showMultiplicities);
			return Registry.Factory.CreateLinkableEndsTree(treeView);
		}

		/// <summary>
		/// Builds the element links tree from the scopes and optional link definition ends through
		/// TreeRegistry.
		/// </summary>
		public IElementLinksTree CreateLinksTree(IEnumerable<IPropertyOwnerScope> scopes, IEnumerable<ILinkDefinitionEnd> linkDefinitionEnds = null, ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.ElementLinksTree treeView = Registry.TreeRegistry.CreateElementLinksTree(scopes, linkDefinitionEnds, options);
			return Registry.Factory.CreateElementLinksTree(treeView);
		}

		/// <summary>
		/// The link definition classification tree gets the same option and multiplicity arguments
		/// as CreateLinkableEndsTree but no scopes.
		/// </summary>
		public ILinkDefClassificationTree CreateLinkDefClassificationTree(LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity> showMultiplicities = null)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree linkDefClassificationTree = Registry.TreeRegistry.CreateLinkDefClassificationTree(options, showMultiplicities);
			return Registry.Factory.CreateLinkDefClassificationTree(linkDefClassificationTree);
		}

		/// <summary>
		/// The measure tree is constructed directly rather than through TreeRegistry. It takes the
		/// measurements registry and the object space's subscriptions manager.
		/// </summary>
		public IMeasureClassificationTree CreateMeasureClassificationTree()
		{
			Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView.MeasureClassificationTree treeView = new Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView.MeasureClassificationTree(Registry.PropertiesModelRegistry.MeasurementsModelRegistry, Registry.ObjectSpace.SubscriptionsManager);
			return Registry.Factory.CreateMeasureClassificationTree(treeView);
		}

		/// <summary>
		/// Creates a measure entity inside the measure entity logger's LogCreating callback, with
		/// the id when HasId accepts it. Code and description are set whenever they are not null.
		/// Unlike CreateConcept, an empty or whitespace string is still written.
		/// </summary>
		public IMeasureEntity CreateMeasureEntity(string name, string code = null, string description = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
		{
			Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity measureEntity = Registry.EventLoggersSource.MeasureEntityLogger.LogCreating(() => id.HasId() ? Registry.PropertiesModelRegistry.MeasurementsModelRegistry.CreateMeasureEntity(id.Value, name) : Registry.PropertiesModelRegistry.MeasurementsModelRegistry.CreateMeasureEntity(name));
			if (code != null)
			{
				measureEntity.Code = code;
			}

			if (description != null)
			{
				measureEntity.Description = description;
			}

			return Registry.Factory.CreateMeasureEntity(measureEntity);
		}

		/// <summary>
		/// The property definition classification tree is built by TreeRegistry from the options
		/// and the optional allowed property types.
		/// </summary>
		public IPropDefClassificationTree CreatePropDefClassificationTree(PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None, IEnumerable<PropertyType> allowedPropertyTypes = null)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView.PropDefClassificationTree propDefClassificationTree = Registry.TreeRegistry.CreatePropDefClassificationTree(options, allowedPropertyTypes);
			return Registry.Factory.CreatePropDefClassificationTree(propDefClassificationTree);
		}

		/// <summary>
		/// Scope classification trees default to ClassificationTreeOptions.ShowElements, not
		/// Default as CreateClassificationTree does.
		/// </summary>
		public IScopeClassificationTree CreateScopeClassificationTree(IEnumerable<IPropertyOwnerScope> scopes, ClassificationTreeOptions options = ClassificationTreeOptions.ShowElements)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree treeView = Registry.TreeRegistry.CreateScopeClassificationTree(scopes, options);
			return Registry.Factory.CreateScopeClassificationTree(treeView);
		}

		/// <summary>
		/// The kind, optional link definition end and options go to TreeRegistry, and the result is
		/// wrapped by the factory.
		/// </summary>
		public IScopeTree CreateScopeTree(ScopeTreeKind kind, ILinkDefinitionEnd linkDefinitionEnd = null, ScopeTreeOptions options = ScopeTreeOptions.Default)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView.ScopeTree treeView = Registry.TreeRegistry.CreateScopeTree(kind, linkDefinitionEnd, options);
			return Registry.Factory.CreateScopeTree(treeView);
		}

		/// <summary>
		/// Like the measure tree, the security tree is constructed directly over the security model
		/// registry and the object space's subscriptions manager.
		/// </summary>
		public ISecurityTree CreateSecurityTree()
		{
			Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree treeView = new Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree(Registry.PropertiesModelRegistry.SecurityModelRegistry, Registry.ObjectSpace.SubscriptionsManager);
			return Registry.Factory.CreateSecurityTree(treeView);
		}

		/// <summary>
		/// The event log tree also receives the properties model registry alongside the event log
		/// records registry and the subscriptions manager.
		/// </summary>
		public IEventLogTree CreateEventLogTree()
		{
			Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView.EventLogTree treeView = new Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView.EventLogTree(Registry.EventLogRecordsModelRegistry, Registry.ObjectSpace.SubscriptionsManager, Registry.PropertiesModelRegistry);
			return Registry.Factory.CreateEventLogTree(treeView);
		}

		/// <summary>
		/// Both simple-condition overloads forward every argument to ConditionRegistry. This
		/// overload identifies the target by contract, definition and optional link end, and the
		/// next one by a target qualifier.
		/// </summary>
		public ISimpleCondition CreateSimpleCondition(IContract contract, IPropertyDefinition definition, int operation, IPropertyValueData data, ILinkDefinitionEnd linkDefinitionEnd = null, int options = 0, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient)
		{
			return Registry.ConditionRegistry.CreateSimpleCondition(contract, definition, operation, data, linkDefinitionEnd, options, id, storageType);
		}

		public ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier searchConditionTargetQualifier, int operation, IPropertyValueData data, int options = 0, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient)
		{
			return Registry.ConditionRegistry.CreateSimpleCondition(searchConditionTargetQualifier, operation, data, options, id, storageType);
		}

		/// <summary>
		/// Starts a transaction in the transaction manager and wraps it through the factory.
		/// </summary>
		public ITransaction StartTransaction()
		{
			return Registry.Factory.CreateTransaction(Registry.TransactionManager.StartTransaction());
		}

		/// <summary>
		/// Returns the transaction manager's ActiveTransaction directly, with no factory call,
		/// unlike StartTransaction.
		/// </summary>
		public ITransaction GetActiveTransaction()
		{
			return Registry.TransactionManager.ActiveTransaction;
		}

		/// <summary>
		/// Each scope tree from TreeRegistry is wrapped by the factory. ToList runs the query
		/// immediately, so the returned list does not track later changes in TreeRegistry.
		/// </summary>
		public IReadOnlyList<IScopeTree> GetScopeTrees(ScopeTreeOptions options)
		{
			return (from treeView in Registry.TreeRegistry.GetScopeTrees(options)
				select Registry.Factory.CreateScopeTree(treeView)).ToList();
		}

		/// <summary>
		/// Lists database logins through database tools created for the object space's driver.
		/// Disabled logins are left out, and each remaining login becomes a UserFromSqlData holding
		/// its user name and Windows-authorization flag.
		/// </summary>
		public IReadOnlyList<UserFromSqlData> GetSqlLogins()
		{
			return (from info in Registry.OrmRegistry.CreateDatabaseTools(Registry.ObjectSpace.Driver).GetLogins()
				where !info.IsDisabled
				select new UserFromSqlData(info.UserName, info.IsWindowsAuthorization)).ToArray();
		}

		/// <summary>
		/// Reads assigned property values for many owners in one call and returns them per owner
		/// and per qualifier. The owners are unwrapped to wrapper owners, and the qualifiers too
		/// when any are given. The batch is read through the ownership registry, and keys and
		/// values are wrapped back through the factory.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IReadOnlyDictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>> GetPropertyValues(IEnumerable<IPropertyOwner> propertyOwners, IEnumerable<IPropertyQualifier> propertyQualifiers)
		{
			// propertyOwners is enumerated twice, once by Count and once by the loop, so it must
			// yield the same owners each time. A null sequence throws here.
			List<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner> wrapperOwners = new List<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner>(propertyOwners.Count());
			List<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier> wrapperQualifiers = null;
			// A fresh temporary cache object is created for each call and passed to the ownership
			// registry, so nothing cached during one call carries into the next.
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ScopeTemporaryCacheInformation cacheInformation = new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ScopeTemporaryCacheInformation();
			foreach (IPropertyOwner propertyOwner in propertyOwners)
			{
				wrapperOwners.Add(propertyOwner.WrapperPropertyOwner);
			}
			// A null or empty qualifier sequence leaves wrapperQualifiers null, and null is what
			// the ownership registry receives in that case.
			if (propertyQualifiers != null && propertyQualifiers.Any())
			{
				wrapperQualifiers = new List<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier>(propertyQualifiers.Count());
				foreach (IPropertyQualifier propertyQualifier in propertyQualifiers)
				{
					wrapperQualifiers.Add(propertyQualifier.WrapperPropertyQualifier);
				}
			}
			// The factory's protection-check callback is invoked here and its result is passed
			// along. The returned dictionary is keyed by owner data, and each value pairs the
			// wrapper owner with its qualifier-to-assigned-value map.
			Dictionary<Welletec.Polynom.Wrapper.Properties.IPropertyValueOwnerData, Tuple<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner, Dictionary<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IAssignedPropValue>>> assignedPropValues = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.SafeGetAssignedPropValues(wrapperOwners, wrapperQualifiers, cacheInformation, Registry.Factory.CheckProtectionCallbackFunc.Invoke());
			Dictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>> result = new Dictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>>();
			foreach (KeyValuePair<Welletec.Polynom.Wrapper.Properties.IPropertyValueOwnerData, Tuple<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner, Dictionary<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IAssignedPropValue>>> ownerValues in assignedPropValues)
			{
				Dictionary<IPropertyQualifier, IPropertyValue> dictionary = new Dictionary<IPropertyQualifier, IPropertyValue>();
				// The API owner is rebuilt from the key's Identifier through the properties model
				// registry and the factory. It is added to the result before its inner dictionary
				// is filled, and the same dictionary instance is filled in place.
				IModelObject modelObject = ((IModelRegistry)Registry.PropertiesModelRegistry).GetObject(ownerValues.Key.Identifier);
				IPropertyOwner propertyOwner = (IPropertyOwner)Registry.Factory.Create(modelObject);
				result.Add(propertyOwner, dictionary);
				foreach (KeyValuePair<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IAssignedPropValue> qualifierValue in ownerValues.Value.Item2)
				{
					IPropertyQualifier key = (IPropertyQualifier)Registry.Factory.Create(qualifierValue.Key);
					// Only each assigned value's PropertyValue is wrapped, so callers get the
					// value object rather than the assignment record.
					IPropertyValue value = (IPropertyValue)Registry.Factory.Create(qualifierValue.Value.PropertyValue);
					dictionary.Add(key, value);
				}
			}
			return result;
		}

		/// <summary>
		/// Delegates the similar-name check for this owner and name to SimilarNameRegistry.
		/// </summary>
		public bool CheckSimilarName(IPropertyOwner propertyOwner, string name)
		{
			return Registry.SimilarNameRegistry.CheckSimilarName(propertyOwner, name);
		}

		/// <summary>
		/// Soft-cached wrapper over the contracts package registry's indexable contract property
		/// sources, rebuilt through the factory when the cache yields nothing.
		/// </summary>
		public IModelCollection<IContractPropertySource> AllIndexableContractPropertySources
		{
			get
			{
				ICollectionWrappingMember<IContractPropertySource> member = _allIndexableContractPropertySources?.StoredObject;
				if (member == null)
				{
					member = (_allIndexableContractPropertySources = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource, IContractPropertySource>(Registry.PropertiesModelRegistry.ContractsPackageRegistry.AllIndexableContractPropertySources, this, nameof(AllIndexableContractPropertySources))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IContractPropertySource>)member).Collection;
			}
		}

		/// <summary>
		/// Same pattern over the public contract property sources. It uses its own field, so it is
		/// cached independently of the indexable collection.
		/// </summary>
		public IModelCollection<IContractPropertySource> AllPublicContractPropertySources
		{
			get
			{
				ICollectionWrappingMember<IContractPropertySource> member = _allPublicContractPropertySources?.StoredObject;
				if (member == null)
				{
					member = (_allPublicContractPropertySources = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource, IContractPropertySource>(Registry.PropertiesModelRegistry.ContractsPackageRegistry.AllPublicContractPropertySources, this, nameof(AllPublicContractPropertySources))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IContractPropertySource>)member).Collection;
			}
		}

		/// <summary>
		/// Unwraps the link definition end and element to their wrapper forms and creates the
		/// condition with a fixed storage type value. This overload takes no storage-type argument.
		/// </summary>
		public ICompatibilityConditionForElement CreateCompatibilityCondition(ILinkDefinitionEnd linkDefinitionEnd, IElement element)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement compatibilityConditionForElement = Registry.PropertiesModelRegistry.SearchPackageRegistry.CreateCompatibilityConditionForElement(linkDefinitionEnd.WrapperLinkDefinitionEnd, element.WrapperElement, (Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType)1);
			return Registry.Factory.CreateCompatibilityConditionForElement(compatibilityConditionForElement);
		}

		/// <summary>
		/// Same as the element overload but with no element. It builds a compatibility condition
		/// for property values against the link definition end.
		/// </summary>
		public ICompatibilityConditionForPropValue CreateCompatibilityCondition(ILinkDefinitionEnd linkDefinitionEnd)
		{
			Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue compatibilityConditionForPropValue = Registry.PropertiesModelRegistry.SearchPackageRegistry.CreateCompatibilityConditionForPropValue(linkDefinitionEnd.WrapperLinkDefinitionEnd, (Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType)1);
			return Registry.Factory.CreateCompatibilityConditionForPropValue(compatibilityConditionForPropValue);
		}

		/// <summary>
		/// Creates a restricted list inside the restricted list logger's LogCreating callback. A
		/// null or empty code is replaced by a new Guid string, so every restricted list gets a
		/// non-empty code.
		/// </summary>
		public IRestrictedList CreateRestrictedList(string name, string code = null)
		{
			if (string.IsNullOrEmpty(code))
			{
				code = Guid.NewGuid().ToString();
			}

			Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList restrictedList = Registry.EventLoggersSource.RestrictedListLogger.LogCreating(() => Registry.PropertiesModelRegistry.RestrictedListPackageRegistry.CreateRestrictedList(name, code));
			return Registry.Factory.CreateRestrictedList(restrictedList);
		}

		public string ExportMeasurementsToXml()
		{
			// Creates an export writer from the measurements registry and returns its XML as one
			// string.
			return Registry.PropertiesModelRegistry.MeasurementsModelRegistry.CreateMeasurementExportWriter().ExportMeasurementToXml();
		}

		/// <summary>
		/// Soft-cached wrapper over the restricted list package registry's AllRestrictedLists,
		/// stored in the _restrictedList field.
		/// </summary>
		public IModelCollection<IRestrictedList> AllRestrictedLists
		{
			get
			{
				ICollectionWrappingMember<IRestrictedList> member = _restrictedList?.StoredObject;
				if (member == null)
				{
					member = (_restrictedList = Registry.Factory.CreateSoftCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList, IRestrictedList>(Registry.PropertiesModelRegistry.RestrictedListPackageRegistry.AllRestrictedLists, this, nameof(AllRestrictedLists))).StoredObject;
				}

				return ((IBaseCollectionWrappingMember<IRestrictedList>)member).Collection;
			}
		}

		/// <summary>
		/// The notification system comes from the notifications registry under the security model
		/// registry, reached through the tickets model registry, and is wrapped on each read.
		/// </summary>
		public INotificationSystem NotificationSystem => Registry.Factory.CreateNotificationSystem(Registry.TicketsModelRegistry.PropertiesModelRegistry.SecurityModelRegistry.NotificationsModelRegistry.NotificationSystem);

		/// <summary>
		/// Maps an API interface type to an ObjectType. The tests run in order and the first match
		/// wins. Early tests use IsAssignableFrom, so a type that implements one of the listed
		/// interfaces matches. Later tests use exact equality, so only that exact interface
		/// matches. IApiObject maps to ObjectType.None, and any unmatched type throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static ObjectType GetObjectType(Type type)
		{
			if (typeof(IDataPatch).IsAssignableFrom(type))
			{
				return ObjectType.DataPatch;
			}

			if (typeof(IUser).IsAssignableFrom(type))
			{
				return ObjectType.User;
			}

			if (typeof(IRole).IsAssignableFrom(type))
			{
				return ObjectType.Role;
			}

			if (typeof(IElement).IsAssignableFrom(type))
			{
				return ObjectType.Element;
			}

			if (typeof(IMeasureEntity).IsAssignableFrom(type))
			{
				return ObjectType.MeasureEntity;
			}

			if (typeof(IMeasureUnit).IsAssignableFrom(type))
			{
				return ObjectType.MeasureUnit;
			}

			// Typed definition interfaces are tested before IPropertyDefinition. A type
			// implementing both, such as a request for IIntegerPropertyDefinition, gets
			// IntegerPropertyDefinition rather than the general PropertyDefinition. Moving the
			// general test earlier would change what GetByAbsoluteCode and GetApiObjectByCode
			// receive.
			if (typeof(IIntegerPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.IntegerPropertyDefinition;
			}

			if (typeof(IDoublePropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.DoublePropertyDefinition;
			}

			if (typeof(IStringPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.StringPropertyDefinition;
			}

			if (typeof(IBooleanPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.BooleanPropertyDefinition;
			}

			if (typeof(IColorPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.ColorPropertyDefinition;
			}

			if (typeof(IOpticPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.OpticPropertyDefinition;
			}

			if (typeof(ImagePropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.ImagePropertyDefinition;
			}

			if (typeof(IBinaryPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.BinaryPropertyDefinition;
			}

			if (typeof(IRtfPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.RtfPropertyDefinition;
			}

			if (typeof(IDateTimePropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.DateTimePropertyDefinition;
			}

			if (typeof(IEnumPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.EnumPropertyDefinition;
			}

			if (typeof(ISetPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.SetPropertyDefinition;
			}

			if (typeof(IGuidPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.GuidPropertyDefinition;
			}

			if (typeof(ITablePropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.TablePropertyDefinition;
			}

			// Reached only when none of the typed definition checks matched. A request for
			// IPropertyDefinition itself ends up here.
			if (typeof(IPropertyDefinition).IsAssignableFrom(type))
			{
				return ObjectType.PropertyDefinition;
			}

			if (typeof(IPropDefGroup).IsAssignableFrom(type))
			{
				return ObjectType.PropDefGroup;
			}

			if (typeof(IPosition).IsAssignableFrom(type))
			{
				return ObjectType.Position;
			}

			if (typeof(IDepartment).IsAssignableFrom(type))
			{
				return ObjectType.Department;
			}

			// Property value interfaces follow the same rule: specific value kinds are tested
			// first and IPropertyValue last, at the end of this group.
			if (typeof(IIntegerPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.IntegerPropertyValue;
			}

			if (typeof(IDoublePropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.DoublePropertyValue;
			}

			if (typeof(IStringPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.StringPropertyValue;
			}

			if (typeof(IBooleanPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.BooleanPropertyValue;
			}

			if (typeof(IColorPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.ColorPropertyValue;
			}

			if (typeof(IOpticPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.OpticPropertyValue;
			}

			if (typeof(IBinaryPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.BinaryPropertyValue;
			}

			if (typeof(IImagePropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.ImagePropertyValue;
			}

			if (typeof(IRtfPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.RtfPropertyValue;
			}

			if (typeof(IEnumPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.EnumPropertyValue;
			}

			if (typeof(ISetPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.SetPropertyValue;
			}

			if (typeof(IDateTimePropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.DateTimePropertyValue;
			}

			if (typeof(IGuidPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.GuidPropertyValue;
			}

			if (typeof(IPropertyValue).IsAssignableFrom(type))
			{
				return ObjectType.PropertyValue;
			}

			// The link definition end is tested before the link definition. A type implementing
			// both resolves to LinkDefinitionEnd.
			if (typeof(ILinkDefinitionEnd).IsAssignableFrom(type))
			{
				return ObjectType.LinkDefinitionEnd;
			}

			if (typeof(ILinkDefinition).IsAssignableFrom(type))
			{
				return ObjectType.LinkDefinition;
			}

			if (typeof(IConcept).IsAssignableFrom(type))
			{
				return ObjectType.Concept;
			}

			if (typeof(IGroup).IsAssignableFrom(type))
			{
				return ObjectType.Group;
			}

			if (typeof(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICatalog).IsAssignableFrom(type))
			{
				return ObjectType.Catalog;
			}

			if (typeof(IReference).IsAssignableFrom(type))
			{
				return ObjectType.Reference;
			}

			if (typeof(INestedContractPropertySourceWrapper).IsAssignableFrom(type))
			{
				return ObjectType.NestedContractPropertySourceWrapper;
			}

			if (typeof(ILink).IsAssignableFrom(type))
			{
				return ObjectType.Link;
			}

			if (typeof(ILinkInstance).IsAssignableFrom(type))
			{
				return ObjectType.LinkInstance;
			}

			if (typeof(ILinkDefGroup).IsAssignableFrom(type))
			{
				return ObjectType.LinkDefGroup;
			}

			if (typeof(ISimpleCondition).IsAssignableFrom(type))
			{
				return ObjectType.SimpleCondition;
			}

			if (typeof(IComplexCondition).IsAssignableFrom(type))
			{
				return ObjectType.ComplexCondition;
			}

			if (typeof(IPropertySource).IsAssignableFrom(type))
			{
				return ObjectType.PropertySource;
			}

			if (typeof(IConceptPropertySource).IsAssignableFrom(type))
			{
				return ObjectType.ConceptPropertySource;
			}

			if (typeof(IAppointedConcept).IsAssignableFrom(type))
			{
				return ObjectType.AppointedConcept;
			}

			if (typeof(IAppointedFormula).IsAssignableFrom(type))
			{
				return ObjectType.AppointedFormula;
			}

			if (typeof(ILinkInstance).IsAssignableFrom(type))
			{
				return ObjectType.LinkInstance;
			}

			if (typeof(IPropDefCatalog).IsAssignableFrom(type))
			{
				return ObjectType.PropDefCatalog;
			}

			if (typeof(IFormulaCatalog).IsAssignableFrom(type))
			{
				return ObjectType.FormulaCatalog;
			}

			if (typeof(ILinkDefCatalog).IsAssignableFrom(type))
			{
				return ObjectType.LinkDefCatalog;
			}

			if (typeof(IDocumentCatalog).IsAssignableFrom(type))
			{
				return ObjectType.DocumentCatalog;
			}

			if (typeof(IDocumentGroup).IsAssignableFrom(type))
			{
				return ObjectType.DocumentGroup;
			}

			if (typeof(IDocument).IsAssignableFrom(type))
			{
				return ObjectType.Document;
			}

			if (typeof(IFile).IsAssignableFrom(type))
			{
				return ObjectType.File;
			}

			if (typeof(IViewpoint).IsAssignableFrom(type))
			{
				return ObjectType.Viewpoint;
			}

			if (typeof(IViewpointGroup).IsAssignableFrom(type))
			{
				return ObjectType.ViewpointGroup;
			}

			if (typeof(IViewpointCatalog).IsAssignableFrom(type))
			{
				return ObjectType.ViewpointCatalog;
			}

			if (typeof(IStructureConceptRight).IsAssignableFrom(type))
			{
				return ObjectType.StructureConceptRight;
			}

			if (typeof(IStructureConceptSecurity).IsAssignableFrom(type))
			{
				return ObjectType.StructureConceptSecurity;
			}

			if (typeof(IGroupSecurity).IsAssignableFrom(type))
			{
				return ObjectType.StructureSecurity;
			}

			if (typeof(IStructureRight).IsAssignableFrom(type))
			{
				return ObjectType.StructureRight;
			}

			if (typeof(IReferenceSecurity).IsAssignableFrom(type))
			{
				return ObjectType.ReferenceSecurity;
			}

			if (typeof(IReferenceRight).IsAssignableFrom(type))
			{
				return ObjectType.ReferenceRight;
			}

			if (typeof(IFormulaGroup).IsAssignableFrom(type))
			{
				return ObjectType.FormulaGroup;
			}

			if (typeof(IFormula).IsAssignableFrom(type))
			{
				return ObjectType.Formula;
			}

			if (typeof(IFormulaParameter).IsAssignableFrom(type))
			{
				return ObjectType.FormulaParameter;
			}

			if (typeof(IEventLogRoot).IsAssignableFrom(type))
			{
				return ObjectType.EventLogRoot;
			}

			if (typeof(ISessionRecordsGroup).IsAssignableFrom(type))
			{
				return ObjectType.SessionRecordsGroup;
			}

			if (typeof(ITransactionRecordsGroup).IsAssignableFrom(type))
			{
				return ObjectType.TransactionRecordsGroup;
			}

			if (typeof(IEventRecord).IsAssignableFrom(type))
			{
				return ObjectType.EventRecord;
			}

			if (typeof(ITablePropertyValueColumn).IsAssignableFrom(type))
			{
				return ObjectType.TablePropertyValueColumn;
			}

			// From here on, many checks compare for exact type equality. An interface derived
			// from, say, IPermission does not match here and falls through toward later tests or
			// the final exception.
			if (type == typeof(IPermission))
			{
				return ObjectType.Permission;
			}

			if (type == typeof(IPermissionItem))
			{
				return ObjectType.PermissionItem;
			}

			if (type == typeof(ISerialNumbers))
			{
				return ObjectType.SerialNumbers;
			}

			if (type == typeof(IUserOptions))
			{
				return ObjectType.UserOptions;
			}

			if (type == typeof(ITablePropertyDefinitionColumn))
			{
				return ObjectType.TablePropertyDefinitionColumn;
			}

			if (type == typeof(ITablePropertyDefinition))
			{
				return ObjectType.TablePropertyDefinition;
			}

			if (type == typeof(ITablePropertyRow))
			{
				return ObjectType.TablePropertyRow;
			}

			if (type == typeof(ITablePropertyValue))
			{
				return ObjectType.TablePropertyValue;
			}

			if (type == typeof(IFavoritesCatalog))
			{
				return ObjectType.FavoritesCatalog;
			}

			if (type == typeof(IFavoritesGroup))
			{
				return ObjectType.FavoritesGroup;
			}

			// The element factory and factory row tests still use IsAssignableFrom, while the
			// factory table test between them uses exact equality.
			if (typeof(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory).IsAssignableFrom(type))
			{
				return ObjectType.ElementFactory;
			}

			if (type == typeof(IElementFactoryTable))
			{
				return ObjectType.ElementFactoryTable;
			}

			if (typeof(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow).IsAssignableFrom(type))
			{
				return ObjectType.ElementFactoryTableRow;
			}

			if (typeof(IViewpointTableDefinition).IsAssignableFrom(type))
			{
				return ObjectType.ViewpointTableDefinition;
			}

			// The 2d and 3d factory table types are tested before the general viewpoint factory
			// table. A type implementing both resolves to the 2d or 3d value.
			if (typeof(IViewpoint2dFactoryTable).IsAssignableFrom(type))
			{
				return ObjectType.Viewpoint2dFactoryTable;
			}

			if (typeof(IViewpoint3dFactoryTable).IsAssignableFrom(type))
			{
				return ObjectType.Viewpoint3dFactoryTable;
			}

			if (typeof(IViewpointFactoryTable).IsAssignableFrom(type))
			{
				return ObjectType.ViewpointFactoryTable;
			}

			if (typeof(IViewpointFactoryTableRow).IsAssignableFrom(type))
			{
				return ObjectType.ViewpointFactoryTableRow;
			}

			if (typeof(ITicketsManager).IsAssignableFrom(type))
			{
				return ObjectType.TicketsManager;
			}

			if (typeof(ITicket).IsAssignableFrom(type))
			{
				return ObjectType.Ticket;
			}

			if (typeof(ITicketMessage).IsAssignableFrom(type))
			{
				return ObjectType.TicketMessage;
			}

			if (typeof(IBusinessProcessCommand).IsAssignableFrom(type))
			{
				return ObjectType.BusinessProcessCommand;
			}

			if (typeof(IBusinessProcessDisplayItem).IsAssignableFrom(type))
			{
				return ObjectType.BusinessProcessDisplayItem;
			}

			if (type == typeof(IRestrictedList))
			{
				return ObjectType.RestrictedList;
			}

			if (type == typeof(IRestrictedListRole))
			{
				return ObjectType.RestrictedListRole;
			}

			if (typeof(INumerator).IsAssignableFrom(type))
			{
				return ObjectType.Numerator;
			}

			if (typeof(ITicketConceptAppointer).IsAssignableFrom(type))
			{
				return ObjectType.TicketConceptAppointer;
			}

			if (typeof(INotificationSystem).IsAssignableFrom(type))
			{
				return ObjectType.NotificationSystem;
			}

			if (typeof(IMailNotificationSystem).IsAssignableFrom(type))
			{
				return ObjectType.MailNotificationSystem;
			}

			if (typeof(ITicketsLog).IsAssignableFrom(type))
			{
				return ObjectType.TicketsLog;
			}

			if (typeof(ITicketsLogRecord).IsAssignableFrom(type))
			{
				return ObjectType.TicketsLogRecord;
			}

			// The remaining checks map the base and capability interfaces to ObjectType values,
			// mostly Interface* ones. The fallback switch in Get<T>(Guid) and the absolute-code
			// lookup rely on these values.
			if (type == typeof(IApplicableApiObject))
			{
				return ObjectType.InterfaceApplicableApiObject;
			}

			if (type == typeof(IBaseCatalog))
			{
				return ObjectType.BaseCatalog;
			}

			if (type == typeof(IBaseGroup))
			{
				return ObjectType.BaseGroup;
			}

			if (type == typeof(IConceptAppointer))
			{
				return ObjectType.InterfaceConceptAppointer;
			}

			if (type == typeof(IDocumentOwner))
			{
				return ObjectType.InterfaceDocumentOwner;
			}

			if (type == typeof(IFormulaAppointer))
			{
				return ObjectType.InterfaceFormulaAppointer;
			}

			if (type == typeof(ILinkScope))
			{
				return ObjectType.InterfaceLinkScope;
			}

			if (type == typeof(ILocateableApiObject))
			{
				return ObjectType.InterfaceLocateableApiObject;
			}

			if (type == typeof(IPropertyOwner))
			{
				return ObjectType.InterfacePropertyOwner;
			}

			if (type == typeof(ICatalogWithSecurity))
			{
				return ObjectType.InterfaceCatalogWithSecurity;
			}

			if (type == typeof(IContractPropertySource))
			{
				return ObjectType.ContractPropertySource;
			}

			if (type == typeof(IGroupWithSecurity))
			{
				return ObjectType.InterfaceGroupWithSecurity;
			}

			if (type == typeof(ISerialNumberOwner))
			{
				return ObjectType.InterfaceSerialNumberOwner;
			}

			if (type == typeof(IStructureItemWithSecurity))
			{
				return ObjectType.InterfaceStructureItemWithSecurity;
			}

			if (type == typeof(IAbleToHaveClassId))
			{
				return ObjectType.InterfaceAbleToHaveClassId;
			}

			if (type == typeof(IAbleToHaveUniqueId))
			{
				return ObjectType.InterfaceAbleToHaveUniqueId;
			}

			if (type == typeof(IAbleToBeRecent))
			{
				return ObjectType.InterfaceAbleToBeRecent;
			}

			if (type == typeof(IAbleToBeFavorite))
			{
				return ObjectType.InterfaceAbleToBeFavorite;
			}

			if (type == typeof(IStoredCondition))
			{
				return ObjectType.StoredCondition;
			}

			if (type == typeof(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId))
			{
				return ObjectType.InterfaceAbleToHaveId;
			}

			if (type == typeof(IContract))
			{
				return ObjectType.InterfaceContract;
			}

			if (type == typeof(ITicketMessagesOwner))
			{
				return ObjectType.InterfaceTicketMessagesOwner;
			}

			if (type == typeof(IGroupPropertyOwner))
			{
				return ObjectType.InterfaceGroupPropertyOwner;
			}

			if (type == typeof(IAbsoluteCodeableApiObject))
			{
				return ObjectType.InterfaceAbsoluteCodeableApiObject;
			}

			// IApiObject maps to None, which the Guid lookup treats through its default arm and
			// the code lookups through their default null arm.
			if (type == typeof(IApiObject))
			{
				return ObjectType.None;
			}

			// Any type not listed above reaches here, including exact-match interfaces requested
			// through a derived type.
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Tries each ObjectType in the given order and returns the first non-null result, or null
		/// if none match. The array order set by the caller is therefore the priority order.
		/// </summary>
		private object GetByAbsoluteCode(IEnumerable<ObjectType> objectTypes, string absoluteCode)
		{
			foreach (ObjectType objectType in objectTypes)
			{
				object byAbsoluteCode = GetByAbsoluteCode(objectType, absoluteCode);
				if (byAbsoluteCode != null)
				{
					return byAbsoluteCode;
				}
			}

			return null;
		}

		/// <summary>
		/// Resolves an absolute code in the registry that holds objects of this ObjectType.
		/// Composite types fan out through the sequence overload. For example,
		/// InterfaceAbsoluteCodeableApiObject tries InterfaceContract (Concept, then
		/// TablePropertyDefinition), then LinkDefinition, PropertyDefinition, LinkDefinitionEnd and
		/// finally ContractPropertySource (ConceptPropertySource, then
		/// TablePropertyDefinitionColumn).
		/// </summary>
		private object GetByAbsoluteCode(ObjectType objectType, string absoluteCode)
		{
			switch (objectType)
			{
				case ObjectType.Concept:
					return Registry.PropertiesModelRegistry.ConceptsPackageRegistry.GetConceptByAbsoluteCode(absoluteCode);
				case ObjectType.LinkDefinition:
					return Registry.PropertiesModelRegistry.LinksPackageRegistry.GetLinkDefinitionByAbsoluteCode(absoluteCode);
				// All property definition kinds, including the enum-typed variants and table
				// definitions, share one lookup. A typed request can therefore return a definition
				// of another kind, and the `as T` cast in Get then decides.
				case ObjectType.IntegerPropertyDefinition:
				case ObjectType.DoublePropertyDefinition:
				case ObjectType.StringPropertyDefinition:
				case ObjectType.BooleanPropertyDefinition:
				case ObjectType.ColorPropertyDefinition:
				case ObjectType.OpticPropertyDefinition:
				case ObjectType.ImagePropertyDefinition:
				case ObjectType.BinaryPropertyDefinition:
				case ObjectType.RtfPropertyDefinition:
				case ObjectType.DateTimePropertyDefinition:
				case ObjectType.EnumPropertyDefinition:
				case ObjectType.SetPropertyDefinition:
				case ObjectType.PropertyDefinition:
				case ObjectType.GuidPropertyDefinition:
				case ObjectType.EnumBoolPropertyDefinition:
				case ObjectType.EnumDoublePropertyDefinition:
				case ObjectType.EnumIntPropertyDefinition:
				case ObjectType.EnumStringPropertyDefinition:
				case ObjectType.TablePropertyDefinition:
					return Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.GetPropertyDefinitionByAbsoluteCode(absoluteCode);
				case ObjectType.LinkDefinitionEnd:
					return Registry.PropertiesModelRegistry.LinksPackageRegistry.GetLinkDefinitionEndByAbsoluteCode(absoluteCode);
				case ObjectType.ContractPropertySource:
					// A contract property source is looked up first as a concept property source
					// and then as a table definition column.
					return GetByAbsoluteCode(new[] { ObjectType.ConceptPropertySource, ObjectType.TablePropertyDefinitionColumn }, absoluteCode);
				case ObjectType.ConceptPropertySource:
					return Registry.PropertiesModelRegistry.ConceptsPackageRegistry.GetConceptPropertySourceByAbsoluteCode(absoluteCode);
				case ObjectType.TablePropertyDefinitionColumn:
					return Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.GetTablePropertyDefinitionColumnByAbsoluteCode(absoluteCode);
				case ObjectType.InterfaceAbsoluteCodeableApiObject:
					return GetByAbsoluteCode(new[] { ObjectType.InterfaceContract, ObjectType.LinkDefinition, ObjectType.PropertyDefinition, ObjectType.LinkDefinitionEnd, ObjectType.ContractPropertySource }, absoluteCode);
				case ObjectType.InterfaceContract:
					// A contract code is tried as a concept and then as a table property
					// definition. The second attempt goes through the shared property definition
					// lookup.
					return GetByAbsoluteCode(new[] { ObjectType.Concept, ObjectType.TablePropertyDefinition }, absoluteCode);
				case ObjectType.ElementFactory:
					return Registry.PropertiesModelRegistry.ElementFactoriesPackageRegistry.GetElementFactoryByAbsoluteCode(absoluteCode);
				case ObjectType.ElementFactoryTableRow:
					return Registry.PropertiesModelRegistry.ElementFactoriesPackageRegistry.GetElementFactoryTableRowByAbsoluteCode(absoluteCode);
				// Types without an arm give null, which Get passes on to the factory.
				default:
					return null;
			}
		}

		/// <summary>
		/// The plain-code counterpart of GetByAbsoluteCode. It covers concepts, link definitions
		/// and ends, measure entities and units, all property definition kinds, positions, formulas
		/// and restricted lists, with no composite fan-out. Other types return null.
		/// </summary>
		private object GetApiObjectByCode(ObjectType objectType, string code)
		{
			switch (objectType)
			{
				case ObjectType.Concept:
					return Registry.PropertiesModelRegistry.ConceptsPackageRegistry.GetConceptByCode(code);
				case ObjectType.LinkDefinition:
					return Registry.PropertiesModelRegistry.LinksPackageRegistry.GetLinkDefinitionByCode(code);
				case ObjectType.LinkDefinitionEnd:
					return Registry.PropertiesModelRegistry.LinksPackageRegistry.GetLinkDefinitionEndByCode(code);
				case ObjectType.MeasureEntity:
					return Registry.PropertiesModelRegistry.MeasurementsModelRegistry.GetMeasureEntityByCode(code);
				case ObjectType.MeasureUnit:
					return Registry.PropertiesModelRegistry.MeasurementsModelRegistry.GetMeasureUnitByCode(code);
				case ObjectType.IntegerPropertyDefinition:
				case ObjectType.DoublePropertyDefinition:
				case ObjectType.StringPropertyDefinition:
				case ObjectType.BooleanPropertyDefinition:
				case ObjectType.ColorPropertyDefinition:
				case ObjectType.OpticPropertyDefinition:
				case ObjectType.ImagePropertyDefinition:
				case ObjectType.BinaryPropertyDefinition:
				case ObjectType.RtfPropertyDefinition:
				case ObjectType.DateTimePropertyDefinition:
				case ObjectType.EnumPropertyDefinition:
				case ObjectType.SetPropertyDefinition:
				case ObjectType.PropertyDefinition:
				case ObjectType.GuidPropertyDefinition:
				case ObjectType.EnumBoolPropertyDefinition:
				case ObjectType.EnumDoublePropertyDefinition:
				case ObjectType.EnumIntPropertyDefinition:
				case ObjectType.EnumStringPropertyDefinition:
				case ObjectType.TablePropertyDefinition:
					// As with absolute codes, every property definition kind shares one lookup by
					// code, and the caller's cast filters the kind.
					return Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.GetPropertyDefinitionByCode(code);
				case ObjectType.Position:
					return Registry.PropertiesModelRegistry.SecurityModelRegistry.GetPositionByCode(code);
				case ObjectType.Formula:
					return Registry.PropertiesModelRegistry.FormulasPackageRegistry.GetFormulaByCode(code);
				case ObjectType.RestrictedList:
					// Restricted lists can be looked up by code here. CreateRestrictedList gives
					// each list a non-empty code, replacing an empty one with a Guid string.
					return Registry.PropertiesModelRegistry.RestrictedListPackageRegistry.GetRestrictedListByCode(code);
				default:
					return null;
			}
		}
	}
}
