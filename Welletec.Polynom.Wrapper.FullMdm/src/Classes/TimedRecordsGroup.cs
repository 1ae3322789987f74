/*
 * Abstract API base for timed event-log record groups, built on RecordsGroup. The constructor
 * passes the wrapped group to the base, then subscribes to its property changes and assigns the
 * identifier. New transaction groups and event records are created through the event-log records
 * registry under the wrapped group, with enum values converted by EnumConverter. The factory then
 * wraps the created model objects as API objects.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ApiObject = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal abstract class TimedRecordsGroup
    : RecordsGroup
    , ITimedRecordsGroup
{
    public TimedRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup wrapperTimedRecordsGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperTimedRecordsGroup, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperTimedRecordsGroup = wrapperTimedRecordsGroup;
        MainPropertySubscriber.SubscribeTo(WrapperTimedRecordsGroup, new SubscriptionInfo(SubscriptionPriority.ReadOnly | SubscriptionPriority.Low),
            SubscriptionMode.PropertyChanged);
        if (Enum.TryParse("TimedRecordsGroup", out ObjectType objectIdentifier))
            Identifier = new ApiObjectIdentifier(objectIdentifier, WrapperTimedRecordsGroup.ObjectId);
    }

    #region Overrides of ApiObject

    /// <summary>
    /// The model's storage type enum is mapped to the API's ObjectStorageType.
    /// </summary>
    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperTimedRecordsGroup.StorageType);

    public override bool WrapperWriteAccess => WrapperTimedRecordsGroup.WriteAccess;

    #endregion

    #region Implementation of ITimedRecordsGroup

    public ITransactionRecordsGroup AddTransactionRecordsGroupDirectly(DateTime openingDateTime, DateTime closingDateTime, TransactionRecordsGroupResult result)
    {
        var member = Registry.EventLogRecordsModelRegistry.CreateTransactionRecordsGroup(WrapperTimedRecordsGroup, openingDateTime,
            closingDateTime,
            EnumConverter.FromTransactionRecordsGroupResult(result));
        // A direct cast, so a factory result of another type throws InvalidCastException; the "!"
        // does not stop a null from passing through.
        return (ITransactionRecordsGroup)Registry.Factory.Create(member)!;
    }

    public IEventRecord AddEventRecordDirectly(string message, DateTime dateTime, [GenerationOptions(GenerationOptions.DontNeedValidChecking)] IApiObject? loggedObject, EventRecordType type,
        [GenerationOptions(GenerationOptions.DontNeedValidChecking)] IReference? reference)
    {
        // Optional arguments collapse to neutral values: no logged object gives object id 0 and
        // type id 0, and no reference gives Guid.Empty. For example, a record logged with neither
        // is stored with 0, 0 and Guid.Empty.
        var objectId = loggedObject?.ObjectId ?? 0;
        var objectTypeId = loggedObject?.TypeId ?? 0;
        var referenceId = reference?.Id ?? Guid.Empty;

        var member = Registry.EventLogRecordsModelRegistry.CreateEventRecord(WrapperTimedRecordsGroup, message, dateTime,
            objectId, objectTypeId,
            EnumConverter.FromEventRecordType(type), referenceId);
        return (IEventRecord)Registry.Factory.Create(member)!;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public DateTime OpeningDateTime => WrapperTimedRecordsGroup.OpeningDateTime;

    [MetaMemberType(MemberTypes.Attribute)]
    public DateTime ClosingDateTime => WrapperTimedRecordsGroup.ClosingDateTime;

    #endregion

    public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITimedRecordsGroup WrapperTimedRecordsGroup { get; }

    public Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IRecordsGroup WrapperRecordsGroup => WrapperTimedRecordsGroup;

    public override bool WrapperIsAlive()
    {
        // A missing wrapped group counts as not alive instead of throwing.
        return WrapperTimedRecordsGroup?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // Base signing first, then the wrapped group's own SignAllDerived if present.
        base.WrapperSignAllDerived();
        WrapperTimedRecordsGroup?.SignAllDerived();
    }
}
