using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Writes the records of the loggers into the event log of the storage, in the group of the session's records, which
    /// the session's first record opens under the event log root. A record is written only while logging is enabled; its
    /// message is the event kind followed by its parts.
    /// </summary>
    public class EventLogger
    {
        private readonly IEventLogRecordsModelRegistry _registry;
        private readonly IPropertiesModelRegistry _propertiesModelRegistry;
        private ISessionRecordsGroup _sessionRecordsGroup;

        public EventLogger(IEventLogRecordsModelRegistry registry, IPropertiesModelRegistry propertiesModelRegistry = null)
        {
            _registry = registry;
            _propertiesModelRegistry = propertiesModelRegistry;
        }

        public bool IsLoggingEnabled { get; set; } = true;

        public void AddEventRecord(EventKind eventKind, string[] parts, int objectId = 0, short typeId = 0, Guid viewpointCatalogId = default)
        {
            AddRecord(FormatMessage(eventKind, parts), EventRecordTypes.Event, objectId, typeId, viewpointCatalogId);
        }

        public void AddErrorRecord(EventKind eventKind, string[] parts, int objectId = 0, short typeId = 0, Guid viewpointCatalogId = default)
        {
            AddRecord(FormatMessage(eventKind, parts), EventRecordTypes.Error, objectId, typeId, viewpointCatalogId);
        }

        public void AddRecord(string message, EventRecordTypes type, int objectId = 0, short typeId = 0, Guid referenceId = default)
        {
            if (!IsLoggingEnabled)
                return;

            _registry.CreateEventRecord(SessionRecordsGroup, message, DateTime.Now, objectId, typeId, type, referenceId);
        }

        /// <summary>
        /// The group of this session's records, opened by the first of them for the session's user.
        /// </summary>
        private ISessionRecordsGroup SessionRecordsGroup
        {
            get
            {
                if (_sessionRecordsGroup == null)
                {
                    var user = _propertiesModelRegistry?.SecurityModelRegistry?.SecurityManager?.CurrentUser;
                    _sessionRecordsGroup = _registry.CreateSessionRecordsGroup(_registry.EventLogRoot, string.Empty, Environment.MachineName,
                        user?.ObjectId ?? 0, user?.TypeId ?? 0, DateTime.Now, default, SessionRecordsGroupResult.Opened);
                }

                return _sessionRecordsGroup;
            }
        }

        public void LogSessionBeginning(string moduleName, string machineName)
        {
            AddEventRecord(EventKind.SessionBegun, [moduleName, machineName]);
        }

        public void LogSessionClosing()
        {
            AddEventRecord(EventKind.SessionClosed, []);
        }

        public void LogSetExclusiveStateTrue(Action action, string userName)
        {
            Log(action, EventKind.ExclusiveStateSet, EventKind.ExclusiveStateNotSet, null, Guid.Empty, userName);
        }

        public void LogSetExclusiveStateFalse(Action action, string userName)
        {
            Log(action, EventKind.ExclusiveStateReset, EventKind.ExclusiveStateNotReset, null, Guid.Empty, userName);
        }

        /// <summary>
        /// Runs the action and writes the success record, or the error record with the exception
        /// message appended to the parts, and rethrows. The ids are those of the given item.
        /// </summary>
        internal void Log(Action action, EventKind succeeded, EventKind failed, object item, Guid referenceId, params string[] parts)
        {
            Log(() => { action(); return item; }, succeeded, failed, item, referenceId, parts);
        }

        /// <summary>
        /// Same as <see cref="Log(Action, EventKind, EventKind, object, Guid, string[])"/>; the success
        /// record takes the ids of the result when the item is null (a created object).
        /// </summary>
        internal T Log<T>(Func<T> func, EventKind succeeded, EventKind failed, object item, Guid referenceId, params string[] parts)
        {
            var identificable = item as IIdentificable;
            try
            {
                var result = func();
                var logged = identificable ?? result as IIdentificable;
                var resultParts = item == null && result is IAbleToHaveName named ? [.. parts, named.Name] : parts;
                AddEventRecord(succeeded, resultParts, logged?.ObjectId ?? 0, logged?.TypeId ?? 0, referenceId);
                return result;
            }
            catch (Exception e)
            {
                AddErrorRecord(failed, [.. parts, e.Message], identificable?.ObjectId ?? 0, identificable?.TypeId ?? 0, referenceId);
                throw;
            }
        }

        internal static string NameOf(object item)
        {
            return (item as IAbleToHaveName)?.Name ?? item?.ToString();
        }

        private static string FormatMessage(EventKind eventKind, string[] parts)
        {
            return parts == null || parts.Length == 0 ? eventKind.ToString() : eventKind + ": " + string.Join("; ", parts);
        }
    }
}
