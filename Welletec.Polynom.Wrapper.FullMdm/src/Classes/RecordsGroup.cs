/*
 * Presents an event-log records group as an API object whose child timed groups and event records
 * are exposed as model collections. The constructor keeps the wrapped group, subscribes to it and
 * derives an identifier. Each collection property builds its collection member from the registry
 * factory on first read and reuses it afterwards. Liveness checks and signing are forwarded to the
 * wrapped group.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
internal abstract class RecordsGroup : ApiObject, IRecordsGroup
{
    public RecordsGroup(Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup wrapperRecordsGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperRecordsGroup = wrapperRecordsGroup;
        MainPropertySubscriber.SubscribeTo(WrapperRecordsGroup,
            new SubscriptionInfo(subscriptionPriority: SubscriptionPriority.CacheInvalidator),
            SubscriptionMode.OneToOne);
        // Identifier is assigned only when Enums.ObjectType contains a member named RecordsGroup.
        if (Enum.TryParse("RecordsGroup", out Enums.ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, WrapperRecordsGroup.ObjectId);
        }
    }

    public override Enums.ObjectStorageType WrapperStorageType => WrapperRecordsGroup.StorageType.ToObjectStorageType();
    public override bool WrapperWriteAccess => WrapperRecordsGroup.WriteAccess;

    #region IRecordsGroup

    /// <summary>
    /// This stays null until Children is first read. The ??= then creates the member once, passing
    /// this group as owner along with the property name, and every later read returns the same
    /// member's Collection.
    /// </summary>
    private ICollectionWrappingMember<ITimedRecordsGroup>? _childrenMember;
    public IModelCollection<ITimedRecordsGroup> Children => (_childrenMember ??= Registry.Factory.CreateCollectionMember<Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup, ITimedRecordsGroup>(WrapperRecordsGroup.Children, this, nameof(Children))).Collection;
    /// <summary>
    /// Built lazily in the same way as the children member, but from the wrapped group's
    /// EventRecords.
    /// </summary>
    private ICollectionWrappingMember<IEventRecord>? _eventRecordsMember;
    public IModelCollection<IEventRecord> EventRecords => (_eventRecordsMember ??= Registry.Factory.CreateCollectionMember<Wrapper.EventLogRecords.Extensions.Model.IEventRecord, IEventRecord>(WrapperRecordsGroup.EventRecords, this, nameof(EventRecords))).Collection;

    #endregion

    public Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup WrapperRecordsGroup { get; }
    /// <summary>
    /// Gives false both when the wrapped group lacks IAbleToDie and when it reports itself not
    /// alive.
    /// </summary>
    public override bool WrapperIsAlive() => (WrapperRecordsGroup as Common.Extensions.Model.IAbleToDie)?.IsAlive ?? false;
    public override void WrapperSignAllDerived()
    {
        // Base signing runs before the wrapped group's own SignAllDerived, which is called only
        // when the group implements IModelObject.
        base.WrapperSignAllDerived();
        (WrapperRecordsGroup as Common.Extensions.Model.IModelObject)?.SignAllDerived();
    }
}
