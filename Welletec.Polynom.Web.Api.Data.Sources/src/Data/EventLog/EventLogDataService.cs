/*
 * Serves the event log to the API: settings, the root, single session groups, transaction groups
 * and event records, child lists under a given parent, and clearing. Each method awaits a
 * completed task and then works synchronously on the shared Session, reading wrapper objects from
 * Session.Objects and turning them into client models through the mappers. Lookups of a single
 * object by identifier throw DataNotFoundException.BaseGroup when nothing is found. The
 * single-item methods and MapEventRecord then overwrite name, icon code or icon color from the
 * record's type and result, while the session and transaction list methods return the mapped
 * models unchanged.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using IEventLogRoot = Welletec.Polynom.Web.Api.Client.Interfaces.IEventLogRoot;
using IEventRecord = Welletec.Polynom.Web.Api.Client.Interfaces.IEventRecord;
using ISessionRecordsGroup = Welletec.Polynom.Web.Api.Client.Interfaces.ISessionRecordsGroup;
using ITransactionRecordsGroup = Welletec.Polynom.Web.Api.Client.Interfaces.ITransactionRecordsGroup;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.EventLog;

/// <summary>
/// Сервис получения данных журнала событий
/// </summary>
public class EventLogDataService : DataService, IEventLogDataService
{
    /// <summary>
    /// Icon codes and colors that replace the mapped defaults for rolled-back, error, open, closed
    /// and failed entries.
    /// </summary>
    private const int ArrowUndoIconCode = 0xE20C;
    private const int InformationIconCode = 0xF6C6;

    private const int GreenIconColor = 0x388E3C;
    private const int GreyIconColor = 0xBDBDBD;
    private const int RedIconColor = 0xF44336;
    private const int YellowIconColor = 0xFFC57F;

    private readonly ILogger<EventLogDataService> _logger;
    
    public EventLogDataService(ILogger<EventLogDataService> logger, ISession session)
        : base(session)
    {
        _logger = logger;
    }
    
    public async Task<IEventLogSettings> Settings(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        return EventLogSettingsMapper.ToEventLogSettings(Session.Objects.EventLogRoot);
    }
    
    public async Task<IEventLogSettings> UpdateSettings(IEventLogUpdateSettingsRequest request,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;

        var apiRoot = Session.Objects.EventLogRoot;

        // Only fields present in the request are written, all inside one background transaction;
        // null fields keep their stored values.
        BackgroundTransaction(Session, () =>
        {
            if (request.IsLoggingEnabledGlobal.HasValue)
                apiRoot.IsLoggingEnabledGlobal = request.IsLoggingEnabledGlobal.Value;
            
            if (request.IsLoggingEnabled.HasValue)
                apiRoot.IsLoggingEnabled = request.IsLoggingEnabled.Value;
            
            if (request.IsAutoClearEnabled.HasValue)
                apiRoot.IsAutoClearEnabled = request.IsAutoClearEnabled.Value;
            
            if (request.AutoClearHistoryStorageTimeInDays.HasValue)
                apiRoot.AutoClearHistoryStorageTimeInDays = request.AutoClearHistoryStorageTimeInDays.Value;
        }, cancellationToken);

        // The response is mapped from the same root after the update, so it reflects the values
        // just written.
        return EventLogSettingsMapper.ToEventLogSettings(apiRoot);
    }
    
    public async Task<IEventLogRoot> Root(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiEventLog = Session.Objects.EventLogRoot;

        return EventLogRootMapper.ToEventLogRoot(apiEventLog);
    }
    
    public async Task<ISessionRecordsGroup> GetSessionRecordGroup(IIdentifiableObject identifier,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        // A missing group throws, so the rest of the method never sees null.
        var apiSessionGroup = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup>(identifier.ToApiIdentifier())
            ?? throw DataNotFoundException.BaseGroup();

        var sessionGroup = SessionRecordGroupMapper.ToSessionRecordGroup(apiSessionGroup);
        // The icon code comes from the mapped type id; the color then follows the session result,
        // and any other result keeps the color set by the mapper.
        sessionGroup.IconCode = IconTools.GetIconCode((int)sessionGroup.TypeId);

        switch (apiSessionGroup.SessionResult)
        {
            case SessionRecordsGroupResult.Opened:
                sessionGroup.IconColor = GreenIconColor;
                break;
            case SessionRecordsGroupResult.Closed:
                sessionGroup.IconColor = GreyIconColor;
                break;
            case SessionRecordsGroupResult.Failed:
                sessionGroup.IconColor = RedIconColor;
                break;
        }

        return sessionGroup;
    }

    public async Task<ITransactionRecordsGroup> GetTransactionRecordGroup(IIdentifiableObject identifier,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiTransactionGroup = Session.Objects
            .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup>(identifier.ToApiIdentifier())
            ?? throw DataNotFoundException.BaseGroup();

        var transactionGroup = TransactionRecordGroupMapper.ToTransactionRecordsGroup(apiTransactionGroup);
        transactionGroup.IconCode = IconTools.GetIconCode((int)transactionGroup.TypeId);

        // A rolled-back transaction replaces the type icon with the undo icon in yellow.
        if (apiTransactionGroup.TransactionResult == TransactionRecordsGroupResult.RolledBack)
        {
            transactionGroup.IconCode = ArrowUndoIconCode;
            transactionGroup.IconColor = YellowIconColor;
        }
        
        return transactionGroup;
    }

    public async Task<IEventRecord> GetEventRecord(IIdentifiableObject identifier,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiEventRecord = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord>(identifier.ToApiIdentifier())
            ?? throw DataNotFoundException.BaseGroup();

        return MapEventRecord(apiEventRecord);
    }

    public async Task<List<ISessionRecordsGroup>> SessionRecords(CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        var apiLog = Session.Objects.EventLogRoot;
        List<ISessionRecordsGroup> result = [];

        // Unlike GetSessionRecordGroup, the mapped groups get no icon code or color here.
        foreach (var sessionRecordsGroup in apiLog.SessionRecordsGroups)
 
            result.Add(SessionRecordGroupMapper.ToSessionRecordGroup(sessionRecordsGroup));
  
        return result;
    }

    public async Task<List<ITransactionRecordsGroup>> TransactionRecords(IIdentifiableObject parent,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup>? transactions = null;
        
        // The parent may be a session group or a transaction group, since transaction groups hold
        // their own transaction groups; a parent that is not found or has any other type yields an
        // empty list rather than an error.
        switch (parent.TypeId)
        {
            case IdentifiableObjectType.SessionRecordsGroup:
            {
                var sessionRecordsGroup = Session.Objects
                    .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup>(parent.ToApiIdentifier());
                transactions = sessionRecordsGroup?.TransactionRecordsGroups;
                break;
            }
            case IdentifiableObjectType.TransactionRecordsGroup:
            {
                var transactionRecordsGroup = Session.Objects
                    .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup>(parent.ToApiIdentifier());
                transactions = transactionRecordsGroup?.TransactionRecordsGroups;
                break;
            }
        }

        if (transactions is null)
            return new List<ITransactionRecordsGroup>();

        return transactions
            .Select(group => TransactionRecordGroupMapper.ToTransactionRecordsGroup(group))
            .ToList();
    }

    public async Task<List<IEventRecord>> EventRecords(IIdentifiableObject parent,
        CancellationToken cancellationToken)
    {
        await Task.CompletedTask;
        
        IModelCollection<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord>? eventRecords = null;
        
        // Unlike TransactionRecords, a parent that is not found throws here, while a parent of any
        // other type still yields an empty list.
        switch (parent.TypeId)
        {
            case IdentifiableObjectType.TransactionRecordsGroup:
            {
                var transaction = Session.Objects
                    .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITransactionRecordsGroup>(parent.ToApiIdentifier())
                    ?? throw DataNotFoundException.BaseGroup();
                
                eventRecords = transaction.EventRecords;
                break;
            }
            case IdentifiableObjectType.SessionRecordsGroup:
            {
                var session = Session.Objects
                    .Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISessionRecordsGroup>(parent.ToApiIdentifier())
                    ?? throw DataNotFoundException.BaseGroup();
                
                eventRecords = session.EventRecords;
                break;
            }
        }
        
        if (eventRecords is null) 
            return new List<IEventRecord>();

        var result = new List<IEventRecord>();

        foreach (var eventRecord in eventRecords)
        {
            result.Add(MapEventRecord(eventRecord));
        }
        
        return result;
    }
    
    /// <summary>
    /// Delegates clearing to ClearLog on the root in one call; a failure is logged and the
    /// exception returned by HandleException is thrown instead.
    /// </summary>
    public async Task Clear(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        
        try
        {
            Session.Objects.EventLogRoot.ClearLog();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, ex.Message);
            throw HandleException(ex);
        }
    }

    /// <summary>
    /// Shared by GetEventRecord and EventRecords, so single records and lists get the same name,
    /// icon and link rules.
    /// </summary>
    private IEventRecord MapEventRecord(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEventRecord apiEventRecord)
    {
        var eventRecord = EventRecordMapper.ToEventRecord(apiEventRecord);

        // Name and icon follow a priority: an error record wins over a rolled-back one, and only
        // the remaining records get the completion name and a type icon. Example: an error record
        // whose result is rolled back shows the error name, the information icon and red.
        if (apiEventRecord.Type == EventRecordType.Error)
        {
            eventRecord.Name = UiStrings.EventRecordErrorName;
            eventRecord.IconCode = InformationIconCode;
            eventRecord.IconColor = RedIconColor;
        }
        else if (apiEventRecord.Result == TransactionRecordsGroupResult.RolledBack)
        {
            eventRecord.Name = UiStrings.EventRecordRolledBackName;
            eventRecord.IconCode = ArrowUndoIconCode;
            eventRecord.IconColor = YellowIconColor;
        }
        else
        {
            eventRecord.Name = UiStrings.EventRecordCompleteName;
            // No color is set in this branch, so the mapped color stays.
            eventRecord.IconCode = HaveIconMapper.GetIconCode(apiEventRecord);
        }

        // The reference is mapped with its own name and icon when present; otherwise the mapped
        // value is left as it is.
        if (apiEventRecord.Reference is { } reference)
        {
            eventRecord.Reference = LoggedObjectMapper.ToLoggedObject(reference);
            eventRecord.Reference.Name = reference.Name;
            eventRecord.Reference.IconCode = HaveIconMapper.GetIconCode(reference);
        }

        if (apiEventRecord.LoggedObject is { } loggedObject)
        {
            eventRecord.LoggedObject = LoggedObjectMapper.ToLoggedObject(loggedObject);

            // Users are shown by display name; any other logged object by GetName.
            if (loggedObject is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser user)
                eventRecord.LoggedObject.Name = user.DisplayName;
            else
                eventRecord.LoggedObject.Name = loggedObject.GetName();
            
            eventRecord.LoggedObject.IconCode = HaveIconMapper.GetIconCode(apiEventRecord.LoggedObject);
        }
        
        return eventRecord;
    }
}
