/*
 * Wraps a ticket structure-item context storage from the tickets model and exposes it through the
 * FullMdm API interface. Scalar properties and flag setters pass straight to the wrapped object.
 * Related model objects become API objects through Registry.Factory. Collections are built through
 * EnsureCollectionMember, which gets a soft-reference field by ref. The constructor subscribes to
 * the wrapped object's property changes at read-only, low priority, and sets the API identifier
 * from the parsed type name. Concept appointing uses the same wrapped object seen as an
 * IConceptAppointer, and its add and remove calls run inside the concept-appointer event logger.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ApiObject = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class TicketStructureItemContextStorage
    : ApiObject
    , ITicketStructureItemContextStorage
{
    /// <summary>
    /// Each field is passed by ref to EnsureCollectionMember from its matching collection property,
    /// which returns the member's Collection. The member is kept in a soft reference instead of
    /// being rebuilt by the property itself on every read.
    /// </summary>
    private SoftReference<ICollectionWrappingMember<IApprovementStage>> _approvementStagesMember;
    private SoftReference<ICollectionWrappingMember<IAppointedConcept>> _appointedConceptsMember;
    private SoftReference<ICollectionWrappingMember<IAppointedConcept>> _allAppointedConceptsMember;
    private SoftReference<ICollectionWrappingMember<IAppointedConcept>> _effectiveAppointedConceptsMember;
    private SoftReference<ICollectionWrappingMember<IConcept>> _conceptsMember;
    private SoftReference<ICollectionWrappingMember<IConceptAppointer>> _subAppointersMember;

    public TicketStructureItemContextStorage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage wrapperTicketStructureItemContextStorage, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperTicketStructureItemContextStorage = wrapperTicketStructureItemContextStorage;
        // Subscribes with SubscriptionMode.PropertyChanged, so property changes on the wrapped
        // storage reach this wrapper's MainPropertySubscriber.
        MainPropertySubscriber.SubscribeTo(WrapperTicketStructureItemContextStorage, new SubscriptionInfo(SubscriptionPriority.ReadOnly | SubscriptionPriority.Low),
            SubscriptionMode.PropertyChanged);
        // TryParse runs on a literal type name, so Identifier is set only when ObjectType has a
        // member with that exact name; otherwise it keeps whatever value it had before.
        if (Enum.TryParse("TicketStructureItemContextStorage", out ObjectType objectIdentifier))
            Identifier = new ApiObjectIdentifier(objectIdentifier, WrapperTicketStructureItemContextStorage.ObjectId);
    }

    #region Overrides of ApiObject

    /// <summary>
    /// Write access mirrors the wrapped storage, so the API reports only what the underlying model
    /// grants.
    /// </summary>
    public override bool WrapperWriteAccess => WrapperTicketStructureItemContextStorage.WriteAccess;

    #endregion

    #region Implementation of ITicketStructureItemContextStorage

    /// <summary>
    /// The factory result is cast with "as", so a null wrapped item, or a created object that is
    /// not an IStructureItem, yields null instead of throwing.
    /// </summary>
    public IStructureItem? StructureItem => Registry.Factory.Create(WrapperTicketStructureItemContextStorage.StructureItem) as IStructureItem;

    public IStructureItem? InheritedFrom => Registry.Factory.Create(WrapperTicketStructureItemContextStorage.InheritedFrom) as IStructureItem;

    public bool IsRoot => WrapperTicketStructureItemContextStorage.IsRoot;

    #endregion

    /// <summary>
    /// Looked up from the registry's logger source on every access, not cached in a field.
    /// </summary>
    private EventLog.ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

    public bool IsOverriden
    {
        get
        {
            return WrapperTicketStructureItemContextStorage.IsOverriden;
        }
        set
        {
            WrapperTicketStructureItemContextStorage.IsOverriden = value;
        }
    }

    public IAccountableSecurityElementsContainer? Container => Registry.Factory.Create(WrapperTicketStructureItemContextStorage.Container) as IAccountableSecurityElementsContainer;

    /// <summary>
    /// The returned collection wraps the model's ApprovementStages, with this object passed as the
    /// owner.
    /// </summary>
    public IModelCollection<IApprovementStage> ApprovementStages => Registry.Factory.EnsureCollectionMember(ref _approvementStagesMember, WrapperTicketStructureItemContextStorage.ApprovementStages, this).Collection;

    public bool CanEditBusinessProcess
    {
        get
        {
            return WrapperTicketStructureItemContextStorage.CanEditBusinessProcess;
        }
        set
        {
            WrapperTicketStructureItemContextStorage.CanEditBusinessProcess = value;
        }
    }

    private Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage WrapperTicketStructureItemContextStorage { get; }

    /// <summary>
    /// The same wrapped instance, exposed under the accountable-security-container owner interface.
    /// </summary>
    public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainerOwner WrapperAccountableSecurityElementsContainerOwner => WrapperTicketStructureItemContextStorage;

    public IApprovementStage? CreateApprovementStage(string name)
    {
        var member = WrapperTicketStructureItemContextStorage.CreateApprovementStage(name);
        // The new stage is created by the wrapped storage, and the factory only wraps it; a null
        // or non-stage result comes back as null.
        return Registry.Factory.Create(member) as IApprovementStage;
    }

    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        // The base class's derived signing runs first, then the wrapped storage's; the
        // null-conditional skips the second step when no wrapped object is present.
        WrapperTicketStructureItemContextStorage?.SignAllDerived();
    }

    public IModelCollection<IAppointedConcept> AppointedConcepts => Registry.Factory.EnsureCollectionMember(ref _appointedConceptsMember, WrapperTicketStructureItemContextStorage.AppointedConcepts, this).Collection;

    public IModelCollection<IAppointedConcept> AllAppointedConcepts => Registry.Factory.EnsureCollectionMember(ref _allAppointedConceptsMember, WrapperTicketStructureItemContextStorage.AllAppointedConcepts, this).Collection;

    public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => Registry.Factory.EnsureCollectionMember(ref _effectiveAppointedConceptsMember, WrapperTicketStructureItemContextStorage.EffectiveAppointedConcepts, this).Collection;

    public IModelCollection<IConcept> Concepts => Registry.Factory.EnsureCollectionMember(ref _conceptsMember, WrapperTicketStructureItemContextStorage.Concepts, this).Collection;

    public IConceptAppointer? SuperAppointer => Registry.Factory.Create(WrapperTicketStructureItemContextStorage.SuperAppointer) as IConceptAppointer;

    public IModelCollection<IConceptAppointer> SubAppointers => Registry.Factory.EnsureCollectionMember(ref _subAppointersMember, WrapperTicketStructureItemContextStorage.SubAppointers, this).Collection;

    public bool IsReverseOrder
    {
        get
        {
            return WrapperTicketStructureItemContextStorage.IsReverseOrder;
        }
        set
        {
            WrapperTicketStructureItemContextStorage.IsReverseOrder = value;
        }
    }

    /// <summary>
    /// The wrapped storage seen as a concept appointer; every appointing method below calls through
    /// this view.
    /// </summary>
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperTicketStructureItemContextStorage;

    public IAppointedConcept? AddAppointedConcept(IConcept concept)
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept? result = null;
        // The add runs inside a lambda handed to the logger, which also gets the source appointer
        // and the concept being added. The result is set only when that lambda runs and otherwise
        // stays null before it reaches CreateAppointedConcept.
        ConceptAppointerLogger.LogAddAppointedConcept(() => result = WrapperConceptAppointer.AddConcept(concept.WrapperConcept),
            sourceEntity: WrapperConceptAppointer,
            appointedConcept: concept.WrapperConcept);
        return Registry.Factory.CreateAppointedConcept(result);
    }

    public bool RemoveAppointedConcept(IConcept concept)
    {
        // The boolean removal result is whatever the logger returns for the removal lambda.
        return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept),
            sourceEntity: WrapperConceptAppointer,
            appointedConcept: concept.WrapperConcept);
    }

    public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
    {
        // Uses the same LogRemoveAppointedConcept entry as a plain removal, so both removal kinds
        // are logged the same way.
        return ConceptAppointerLogger.LogRemoveAppointedConcept(() => WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept),
            sourceEntity: WrapperConceptAppointer,
            appointedConcept: concept.WrapperConcept);
    }

    public IAppointedConcept? GetAppointedConcept(IConcept? concept)
    {
        // A null concept passes null to the wrapped lookup rather than being rejected here.
        var member = WrapperConceptAppointer.GetAppointedConcept(concept?.WrapperConcept);
        return Registry.Factory.Create(member) as IAppointedConcept;
    }

    public IOverlappedAppointedConcept? GetOverlappedAppointedConcept(IAppointedConcept? appointedConcept)
    {
        // A null appointed concept is forwarded as null; the factory result is cast with "as", so
        // a missing overlap returns null.
        var member = WrapperConceptAppointer.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
        return Registry.Factory.Create(member) as IOverlappedAppointedConcept;
    }

    /// <summary>
    /// The id comes from the concept-appointer view of the wrapped storage.
    /// </summary>
    public Guid Id => WrapperConceptAppointer.Id;
}
