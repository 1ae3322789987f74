/*
 * Adapts a wrapped link definition from the properties model to the FullMdm API and keeps both in
 * step. Getters read straight from the wrapped object, and related wrapper objects come back as
 * API objects built by Registry.Factory. Changes to Direction, UseForFiltering, Code and
 * Description, and operations such as appointing concepts, deleting, moving and creating comparing
 * conditions, are handed as lambdas to event loggers taken from the registry, and those loggers
 * carry out the change. Collection members are built on first read and then cached. The
 * constructor subscribes to the wrapped object, and incoming events are handled in
 * OnEventProcessingOverride, which adds an OwnerBaseGroup notification whenever OwnerGroup
 * changes.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

/// <summary>
/// Most of the listed interfaces are met by the Wrapper* properties near the end, each of which
/// returns the same WrapperLinkDefinition seen through a different interface type.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class LinkDefinition : ApiObject, ILinkDefinition, IDeleteableApiObject, Interfaces.IApiObject, Interfaces.IApiEntity,
    System.ComponentModel.INotifyPropertyChanged, IPublisher, ISubscriptionMember, IIdentificable, ICodeableApiObject,
    IAbsoluteCodeableApiObject, IBaseGroupMember, IAbleToHaveName, IAbleToHaveDescription, IConceptAppointer, Interfaces.IAbleToHaveId
{
    /// <summary>
    /// These cached collection members stay null until their property is first read. The property
    /// then creates the member once with ??= and reuses it, so later reads return the same
    /// collection object bound to this instance.
    /// </summary>
    private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;
    private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
    private ICollectionWrappingMember<IComparingConditionDefinition> _comparingConditionDefinitionsMember;
    private ICollectionWrappingMember<IConcept> _conceptsMember;
    private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
    private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;

    /// <summary>
    /// The subscriptions manager, id mapper and registry go to the base class, and the loggers and
    /// factory used below are reached through that registry.
    /// </summary>
    public LinkDefinition(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition wrapperLinkDefinition,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
    {
        // The wrapper has to be stored first, because both the subscription and the identifier
        // below read it.
        WrapperLinkDefinition = wrapperLinkDefinition;
            
        // Subscribes the base property subscriber to the wrapped object at high priority in direct
        // mode, so its events take the base event path that OnEventProcessingOverride extends.
        MainPropertySubscriber.SubscribeTo(WrapperLinkDefinition, new SubscriptionInfo(SubscriptionPriority.High), SubscriptionMode.Direct);
            
        // The type is parsed from a fixed name. If ObjectType has no member called LinkDefinition,
        // this constructor leaves Identifier unassigned.
        if (Enum.TryParse("LinkDefinition", out ObjectType objectType))
        {
            Identifier = new ApiObjectIdentifier(objectType, WrapperLinkDefinition.ObjectId);
        }
    }

    /// <summary>
    /// Each logger is fetched from the registry on every access and is not cached here.
    /// </summary>
    private LinkDefinitionLogger LinkDefinitionLogger => Registry.EventLoggersSource.LinkDefinitionLogger;
    private ComparingConditionDefinitionLogger ComparingConditionDefinitionLogger => Registry.EventLoggersSource.ComparingConditionDefinitionLogger;
    private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;
    
    /// <summary>
    /// Returns the same value as Name.
    /// </summary>
    public string DisplayName => WrapperLinkDefinition.Name;
    public override ObjectStorageType WrapperStorageType 
        => WrapperLinkDefinition.StorageType.ToObjectStorageType();
    public override bool WrapperWriteAccess 
        => WrapperLinkDefinition.WriteAccess;
    
    #region WrapperObjects

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition WrapperLinkDefinition { get; }
    #endregion
    /// <summary>
    /// Builds a new list on every read, with one factory-made item per wrapper item. Changing the
    /// returned list does not touch the wrapper.
    /// </summary>
    public IReadOnlyList<IStatisticItem> Statistic =>
        WrapperLinkDefinition.Statistic.Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

    /// <summary>
    /// Направление связи
    /// </summary>
    public LinkDefinitionDirection Direction
    {
        get => WrapperLinkDefinition.Direction.ToLinkDefinitionDirection();
        set
        {
            
            // The comparison uses the wrapper's enum type, so the incoming value is converted
            // first. Setting the current value again makes no logger call.
            var oldValue = WrapperLinkDefinition.Direction;
            var newValue = value.FromLinkDefinitionDirection();
            if (oldValue != newValue)
            {
                // The setter is passed to the logger as a lambda together with the old and new
                // values, so the wrapper is changed by the logger and not here.
                LinkDefinitionLogger.LogPropertyEditing(
                    (linkDefinition, _, newValue) => linkDefinition.Direction = newValue, 
                    WrapperLinkDefinition, StringResources.Direction, oldValue, newValue);
            }
        }
    }
        
    [MetaMemberType(MemberTypes.Attribute)]
    public bool UseForFiltering
    {
        get => WrapperLinkDefinition.UseForFiltering;
        set
        {
            // Reads the old value through the getter, so it compares against the wrapper's current
            // value.
            var oldValue = UseForFiltering;
            var newValue = value;
            if (oldValue != newValue)
            {
                LinkDefinitionLogger.LogPropertyEditing(
                    (linkDefinition, _, newValue) => linkDefinition.UseForFiltering = newValue, 
                    WrapperLinkDefinition, StringResources.UseForFiltering, oldValue, newValue);
            }
        }
    }
    public string Code
    {
        get => WrapperLinkDefinition.Code;
        set
        {
            var oldValue = Code;
            var newValue = value;
            if (oldValue != newValue)
            {
                LinkDefinitionLogger.LogPropertyEditing(
                    (linkDefinition, _, newValue) => linkDefinition.Code = newValue, 
                    WrapperLinkDefinition, StringResources.Code, oldValue, newValue);
            }
        }
    }
    
    [GenerationOptions(GenerationOptions.IsRtf)]
    public string Description
    {
        get => WrapperLinkDefinition.Description;
        set
        {
            var oldValue = Description;
            var newValue = value;
            if (oldValue != newValue)
            {
                // Unlike the other logged setters, this one uses the WithoutValues variant. The
                // old and new values are still passed in.
                LinkDefinitionLogger.LogPropertyEditingWithoutValues(
                    (linkDefinition, _, newValue) => linkDefinition.Description = newValue, 
                    WrapperLinkDefinition, StringResources.Description, oldValue, newValue);
            }
        }
    }

    /// <summary>
    /// The local is assigned inside the lambda and read only after the logger returns, so the
    /// result depends on the logger having run the lambda before returning.
    /// </summary>
    public IAppointedConcept AddAppointedConcept(IConcept concept)
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept appointedConcept = null;
        ConceptAppointerLogger.LogAddAppointedConcept(
            () => appointedConcept = WrapperConceptAppointer.AddConcept(concept.WrapperConcept),
            WrapperConceptAppointer, concept.WrapperConcept);
        return Registry.Factory.CreateAppointedConcept(appointedConcept);
    }
    
    /// <summary>
    /// Returns the logger's result for the removal, which the wrapper's RemoveConcept is called
    /// inside of.
    /// </summary>
    public bool RemoveAppointedConcept(IConcept concept)
    {
        return ConceptAppointerLogger.LogRemoveAppointedConcept(
            () => WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept),
            WrapperConceptAppointer, concept.WrapperConcept);
    }
    /// <summary>
    /// Uses the same logger call as RemoveAppointedConcept and differs only in the wrapper method
    /// the lambda invokes.
    /// </summary>
    public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
    {
        return ConceptAppointerLogger.LogRemoveAppointedConcept(
            () => WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept),
            WrapperConceptAppointer, concept.WrapperConcept);
    }
    
    /// <summary>
    /// The deletion runs inside the logger call, so it is recorded as it happens.
    /// </summary>
    public void Delete()
    {
        LinkDefinitionLogger.LogDeleting(
            () => WrapperLinkDefinition.Delete(),
            WrapperLinkDefinition);
    }

    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void MoveTo(ILinkDefGroup destinationLinkDefGroup)
    {
        // The check is by reference against the object the OwnerGroup getter returns, so moving
        // into the current group does nothing and logs nothing.
        var currentGroup = OwnerGroup;
        if (ReferenceEquals(currentGroup, destinationLinkDefGroup))
            return;
        LinkDefinitionLogger.LogMoving(
            (linkDefinition, _, newCatalogNode) =>
            {
                // A Permanent destination is rejected inside the lambda, so the
                // ChangePermanentObjectException is thrown while the logger is running the move.
                if (newCatalogNode.StorageType == CoreObjectStorageType.Permanent)
                    throw new ChangePermanentObjectException();
                linkDefinition.MoveTo(newCatalogNode);
            },
            WrapperLinkDefinition,
            currentGroup?.WrapperLinkDefGroup,
            destinationLinkDefGroup?.WrapperLinkDefGroup);
    }

    /// <summary>
    /// The logger returns the wrapper object built by the lambda. The factory result is cast with
    /// as, which gives null if the factory produced another type.
    /// </summary>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public IComparingConditionDefinition CreateComparingConditionDefinition(string name, string code, bool isMandatory)
    {
        var comparingConditionDefinition = ComparingConditionDefinitionLogger.LogCreating(
            _ => WrapperLinkDefinition.CreateComparingConditionDefinition(name, code, isMandatory),
            WrapperLinkDefinition);
        return Registry.Factory.Create(comparingConditionDefinition) as IComparingConditionDefinition;
    }

    public string Name => WrapperLinkDefinition.Name;

    /// <summary>
    /// Each read of Source or Destination makes a new factory call.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    public ILinkDefinitionEnd Source => Registry.Factory.Create(WrapperLinkDefinition.Source) as ILinkDefinitionEnd;
    
    [MetaMemberType(MemberTypes.Role)]
    public ILinkDefinitionEnd Destination => Registry.Factory.Create(WrapperLinkDefinition.Destination) as ILinkDefinitionEnd;

    [MetaMemberType(MemberTypes.Role)]
    public ILinkDefGroup OwnerGroup
    {
        get => Registry.Factory.Create(WrapperLinkDefinition.OwnerGroup) as ILinkDefGroup;
        // Unlike MoveTo, this setter writes to the wrapper directly, with no logger, no same-group
        // check and no permanent-storage check. A null value is passed through as null.
        set => WrapperLinkDefinition.OwnerGroup = value?.WrapperLinkDefGroup;
    }
    public string AbsoluteCode => WrapperLinkDefinition.AbsoluteCode;

    public IBaseGroup OwnerBaseGroup
    {
        get => Registry.Factory.Create(WrapperLinkDefinition.OwnerBaseGroup) as IBaseGroup;
        // Like the OwnerGroup setter, this one assigns directly with no logging.
        set => WrapperLinkDefinition.OwnerBaseGroup = value?.WrapperBaseGroup;
    }

    /// <summary>
    /// The member is bound to this object and to the property name given by nameof.
    /// </summary>
    public IModelCollection<IAppointedConcept> AppointedConcepts =>
        (_appointedConceptsMember ??= Registry.Factory.CreateCollectionMember
            <Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>
                (WrapperLinkDefinition.AppointedConcepts, this, nameof(AppointedConcepts))).Collection;

    public IModelCollection<IAppointedConcept> AllAppointedConcepts =>
        (_allAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember
            <Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>
                (WrapperLinkDefinition.AllAppointedConcepts, this, nameof(AllAppointedConcepts))).Collection;

    public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts =>
        (_effectiveAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember
            <Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>
                (WrapperLinkDefinition.EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts))).Collection;

    public IConceptAppointer SuperAppointer => Registry.Factory.Create(WrapperLinkDefinition.SuperAppointer) as IConceptAppointer;

    public IModelCollection<IConceptAppointer> SubAppointers =>
        (_subAppointersMember ??= Registry.Factory.CreateCollectionMember
            <Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer, IConceptAppointer>
                (WrapperLinkDefinition.SubAppointers, this, nameof(SubAppointers))).Collection;

    public bool IsReverseOrder
    {
        get => WrapperLinkDefinition.IsReverseOrder;
        // Writes straight to the wrapper, with no change check and no logging.
        set => WrapperLinkDefinition.IsReverseOrder = value;
    }
    public IModelCollection<IConcept> Concepts =>
        (_conceptsMember ??= Registry.Factory.CreateCollectionMember
            <Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>
                (WrapperLinkDefinition.Concepts, this, nameof(Concepts))).Collection;

    public IModelCollection<IComparingConditionDefinition> ComparingConditionDefinitions =>
        (_comparingConditionDefinitionsMember ??= Registry.Factory.CreateCollectionMember
            <Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinition, IComparingConditionDefinition>
                (WrapperLinkDefinition.ComparingConditionDefinitions, this, nameof(ComparingConditionDefinitions))).Collection;

    [MetaMemberType(MemberTypes.Attribute)]
    public CompatibilityDirection CompatibilityDirection
    {
        get => WrapperLinkDefinition.CompatibilityDirection.ToCompatibilityDirection();
        // Converts the value into the wrapper's enum and assigns it with no logging, unlike
        // Direction.
        set => WrapperLinkDefinition.CompatibilityDirection = value.FromCompatibilityDirection();
    }

    public Guid Id => WrapperLinkDefinition.Id;
    /// <summary>
    /// Each Wrapper* property from here on returns WrapperLinkDefinition itself, typed as the
    /// interface the base code expects.
    /// </summary>
    public IDeleteable WrapperDeleteableApiObject => WrapperLinkDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperLinkDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperLinkDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperLinkDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperLinkDefinition;
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperLinkDefinition;
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperLinkDefinition;

    /// <summary>
    /// A null concept is passed to the wrapper as null because of ?., and the result is cast with
    /// as.
    /// </summary>
    public IAppointedConcept GetAppointedConcept(IConcept concept) =>
        Registry.Factory.Create(WrapperLinkDefinition.GetAppointedConcept(concept?.WrapperConcept)) as IAppointedConcept;

    public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept) =>
        Registry.Factory.Create(WrapperLinkDefinition.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept)) as IOverlappedAppointedConcept;

    /// <summary>
    /// Asks the wrapper directly, and a null destination is forwarded as null.
    /// </summary>
    public bool CanMoveTo(ILinkDefGroup destinationLinkDefGroup) => WrapperLinkDefinition.CanMoveTo(destinationLinkDefGroup?.WrapperLinkDefGroup);

    protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
    {
        // The base handling runs first, and the OwnerBaseGroup notification is added after it.
        base.OnEventProcessingOverride(publisher, @event);
        // Events that are not PropertyEvent become null here, and null == true is false, so they
        // are skipped. For example, a PropertyEvent named Code raises nothing extra, while one
        // named OwnerGroup also raises a change for OwnerBaseGroup.
        if ((@event as PropertyEvent)?.PropertyName.Equals(nameof(OwnerGroup)) == true)
            OnPropertyChanged(nameof(OwnerBaseGroup));
    }

    /// <summary>
    /// Reports not alive when the wrapper is null as well as when the wrapper says it is not alive.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperLinkDefinition?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // The base class signs its derived data first, and then the wrapped object does the same
        // if it is present.
        base.WrapperSignAllDerived();
        WrapperLinkDefinition?.SignAllDerived();
    }
}
