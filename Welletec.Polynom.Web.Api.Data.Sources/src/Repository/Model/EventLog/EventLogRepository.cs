/*
 * Reads and edits the session's event log: its root and settings, session record groups,
 * transaction record groups nested under sessions or other transaction groups, and single event
 * records, and it clears the log. Groups and records are fetched by identifier from
 * Session.Objects and mapped to web models, with icon codes and colors chosen from their type or
 * result. MapEventRecord is the shared mapping for a single record and for record lists, so both
 * give the same names and icons. Settings updates write only the fields the request supplies,
 * inside Transaction, and return settings re-read from the root.
 */
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.EventLog;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.EventLog;

public class EventLogRepository : Repository, IEventLogRepository
{
	public ILogger<EventLogRepository> Logger { get; }

	public EventLogRepository(ILogger<EventLogRepository> logger, Welletec.Polynom.Api.ISession session) : base(session)
	{
		this.Logger = logger;
	}

	public Task<IEventLogRoot> Root(CancellationToken cancellationToken) =>
		Run(() => Session.Objects.EventLogRoot.ToEventLogRoot(), cancellationToken);

	public Task<IEventLogSettings> Settings(CancellationToken cancellationToken) =>
		Run(() => Session.Objects.EventLogRoot.ToEventLogSettings(), cancellationToken);

	/// <summary>
	/// Every request field is nullable, and null leaves the stored value unchanged. A request
	/// carrying only IsLoggingEnabled = false changes that one flag and keeps the global flag,
	/// auto-clear flag and storage days as they were.
	/// </summary>
	public Task<IEventLogSettings> UpdateSettings(IEventLogSettings request, CancellationToken cancellationToken) =>
		Run(() =>
		{
			Welletec.Polynom.Api.IEventLogRoot eventLogRoot = Session.Objects.EventLogRoot;
			Transaction(Session, () =>
			{
				if (request.IsLoggingEnabledGlobal != null)
				{
					eventLogRoot.IsLoggingEnabledGlobal = request.IsLoggingEnabledGlobal.Value;
				}
				if (request.IsLoggingEnabled != null)
				{
					eventLogRoot.IsLoggingEnabled = request.IsLoggingEnabled.Value;
				}
				if (request.IsAutoClearEnabled != null)
				{
					eventLogRoot.IsAutoClearEnabled = request.IsAutoClearEnabled.Value;
				}
				if (request.AutoClearHistoryStorageTimeInDays != null)
				{
					eventLogRoot.AutoClearHistoryStorageTimeInDays = request.AutoClearHistoryStorageTimeInDays.Value;
				}
			}, cancellationToken);
			// Mapping from the root after the transaction returns reports all current values,
			// including those the request left out.
			return eventLogRoot.ToEventLogSettings();
		}, cancellationToken);

	public Task<ISessionRecordsGroup> GetSessionRecordGroup(IIdentifiableObject identifier, CancellationToken cancellationToken) =>
		Run(() =>
		{
			Welletec.Polynom.Api.ISessionRecordsGroup apiSessionRecordGroup = Session.Objects.Get<Welletec.Polynom.Api.ISessionRecordsGroup>(CreateApiIdentifier(identifier)) ?? throw DataNotFoundException.BaseGroup();
			ISessionRecordsGroup recordGroup = apiSessionRecordGroup.ToSessionRecordGroup();
			recordGroup.IconCode = IconTools.GetIconCode(recordGroup.TypeId);
			// Only Ok, Info and Error get a fixed color here. Any other result keeps whatever
			// IconColor ToSessionRecordGroup set, while IconCode always comes from the type.
			switch (apiSessionRecordGroup.SessionResult)
			{
				case Welletec.Polynom.Api.SessionRecordsGroupResult.Ok:
					recordGroup.IconColor = 0x388E3C;
					break;
				case Welletec.Polynom.Api.SessionRecordsGroupResult.Info:
					recordGroup.IconColor = 0xBDBDBD;
					break;
				case Welletec.Polynom.Api.SessionRecordsGroupResult.Error:
					recordGroup.IconColor = 0xF44336;
					break;
			}
			return recordGroup;
		}, cancellationToken);

	public Task<ITransactionRecordsGroup> GetTransactionRecordGroup(IIdentifiableObject identifier, CancellationToken cancellationToken) =>
		Run(() =>
		{
			var apiTransactionRecordGroup = Session.Objects.Get<Welletec.Polynom.Api.ITransactionRecordsGroup>(CreateApiIdentifier(identifier)) ?? throw DataNotFoundException.BaseGroup();
			var recordGroup = apiTransactionRecordGroup.ToTransactionRecordsGroup();
			recordGroup.IconCode = IconTools.GetIconCode(recordGroup.TypeId);
			// RolledBack overrides the type-based icon code set just above with a fixed code and
			// color. Other results keep the type icon and the mapped color.
			if (apiTransactionRecordGroup.TransactionResult == Welletec.Polynom.Api.TransactionRecordsGroupResult.RolledBack)
			{
				recordGroup.IconCode = 0xE20C;
				recordGroup.IconColor = 0xFFC57F;
			}
			return recordGroup;
		}, cancellationToken);

	/// <summary>
	/// The checks run in order, so an Error-type record whose result is RolledBack gets the error
	/// name and icon, not the rolled-back ones. Only the third branch takes its icon from the
	/// record itself and leaves IconColor as ToEventRecord set it.
	/// </summary>
	private IEventRecord MapEventRecord(Welletec.Polynom.Api.IEventRecord apiEventRecord)
	{
		IEventRecord result = apiEventRecord.ToEventRecord();
		if (apiEventRecord.Type == Welletec.Polynom.Api.EventRecordType.Error)
		{
			result.Name = UiStrings.EventRecordErrorName;
			result.IconCode = 0xF6C6;
			result.IconColor = 0xF44336;
		}
		else if(apiEventRecord.Result == Welletec.Polynom.Api.TransactionRecordsGroupResult.RolledBack)
		{
			result.Name = UiStrings.EventRecordRolledBackName;
			result.IconCode = 0xE20C;
			result.IconColor = 0xFFC57F;
		}
		else
		{
			result.Name = UiStrings.EventRecordCompleteName;
			result.IconCode = apiEventRecord.GetIconCode();
		}
		// Reference and LoggedObject are optional. When either is null, the mapped record keeps
		// what ToEventRecord produced for that property.
		var apiReference = apiEventRecord.Reference;
		if(apiReference != null)
		{
			result.Reference = apiReference.ToLoggedObject();
			result.Reference.Name = apiReference.Name;
			result.Reference.IconCode = apiReference.GetIconCode();
		}
		var apiLoggedObject = apiEventRecord.LoggedObject;
		if (apiLoggedObject != null)
		{
			result.LoggedObject = apiLoggedObject.ToLoggedObject();
			// Users are shown by DisplayName, and every other logged object by GetName().
			if (apiLoggedObject is Welletec.Polynom.Api.IUser user)
			{
				result.LoggedObject.Name = user.DisplayName;
			}
			else
			{
				result.LoggedObject.Name = apiLoggedObject.GetName();
			}
			result.LoggedObject.IconCode = apiEventRecord.LoggedObject.GetIconCode();
		}
		return result;
	}

	public Task<IEventRecord> GetEventRecord(IIdentifiableObject identifier, CancellationToken cancellationToken) =>
		Run(() =>
		{
			// A missing event record raises the same BaseGroup not-found exception that the group
			// lookups use.
			Welletec.Polynom.Api.IEventRecord apiEventRecord = Session.Objects.Get<Welletec.Polynom.Api.IEventRecord>(CreateApiIdentifier(identifier)) ?? throw DataNotFoundException.BaseGroup();
			var result = MapEventRecord(apiEventRecord);
			return result;
		}, cancellationToken);
	public Task<List<ISessionRecordsGroup>> SessionRecords(CancellationToken cancellationToken) =>
		Run(() =>
		{
			Welletec.Polynom.Api.IEventLogRoot eventLogRoot = Session.Objects.EventLogRoot;
			List<ISessionRecordsGroup> result = new List<ISessionRecordsGroup>();
			// List entries are mapped without the icon code and color that GetSessionRecordGroup
			// adds.
			foreach (Welletec.Polynom.Api.ISessionRecordsGroup? sessionRecordGroup in eventLogRoot.SessionRecordsGroups)
			{
				result.Add(sessionRecordGroup.ToSessionRecordGroup());
			}
			return result;
		}, cancellationToken);

	public Task<List<ITransactionRecordsGroup>> TransactionRecords(IIdentifiableObject parent, CancellationToken cancellationToken) =>
		Run(() =>
		{
			// Only the two parent types below are handled. Any other type leaves the collection
			// null, and the method returns an empty list. A parent that is not found also gives an
			// empty list instead of an exception, because of the null-conditional access.
			Welletec.Polynom.Api.IApiReadOnlyCollection<Welletec.Polynom.Api.ITransactionRecordsGroup>? transactionRecords = null;
			switch (parent.TypeId)
			{
				case Data.Interfaces.Enums.IdentifiableObjectType.TransactionsRecordsGroup:
					transactionRecords = Session.Objects.Get<Welletec.Polynom.Api.ITransactionRecordsGroup>(parent.ToApiIdentifier())?.TransactionRecordsGroups;
					break;
				case Data.Interfaces.Enums.IdentifiableObjectType.SessionRecordsGroup:
					transactionRecords = Session.Objects.Get<Welletec.Polynom.Api.ISessionRecordsGroup>(parent.ToApiIdentifier())?.TransactionRecordsGroups;
					break;
			}

			return transactionRecords?.Select(group => group.ToTransactionRecordsGroup()).ToList() ?? new List<ITransactionRecordsGroup>();
		}, cancellationToken);

	public Task<List<IEventRecord>> EventRecords(IIdentifiableObject parent, CancellationToken cancellationToken) =>
		Run(() =>
		{
			// Unlike TransactionRecords, a parent of a handled type that is not found throws a
			// not-found exception. A parent of an unhandled type still yields an empty list.
			Welletec.Polynom.Api.IApiReadOnlyCollection<Welletec.Polynom.Api.IEventRecord>? eventRecords = null;
			switch (parent.TypeId)
			{
				case Data.Interfaces.Enums.IdentifiableObjectType.TransactionsRecordsGroup:
					eventRecords = (Session.Objects.Get<Welletec.Polynom.Api.ITransactionRecordsGroup>(CreateApiIdentifier(parent)) ?? throw DataNotFoundException.BaseGroup()).EventRecords;
					break;
				case Data.Interfaces.Enums.IdentifiableObjectType.SessionRecordsGroup:
					eventRecords = (Session.Objects.Get<Welletec.Polynom.Api.ISessionRecordsGroup>(CreateApiIdentifier(parent)) ?? throw DataNotFoundException.BaseGroup()).EventRecords;
					break;
			}

			if (eventRecords == null)
			{
				return new List<IEventRecord>();
			}

			List<IEventRecord> result = new List<IEventRecord>();
			// Each record goes through MapEventRecord, so list entries carry the same names, icons
			// and references as GetEventRecord returns.
			foreach (Welletec.Polynom.Api.IEventRecord eventRecord in eventRecords)
			{
				result.Add(MapEventRecord(eventRecord));
			}
			return result;
		}, cancellationToken);

	public async Task Clear(CancellationToken cancellationToken = default) =>
		await Run(() =>
		{
			// Any failure while clearing is logged with its message and then rethrown as the
			// exception HandleException returns, so callers see the converted exception, not the
			// original one.
			try
			{
				Session.Objects.EventLogRoot.ClearLog();
			}
			catch (Exception e)
			{
				Logger.LogError(e, e.Message);
				throw HandleException(e);
			}
		}, cancellationToken);
}
