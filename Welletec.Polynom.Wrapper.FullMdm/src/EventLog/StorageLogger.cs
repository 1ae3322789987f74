/*
 * Journals one change of a storage option through the shared EventLogger, with one event kind for
 * a change and another for no change.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the changes of the storage options.
    /// </summary>
    public class StorageLogger
    {
        private readonly EventLogger _logger;

        public StorageLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public void LogBkChanged<TOptions>(Action<TOptions, string> changingAction, TOptions storageOptions, string oldValue, string newValue)
        {
            // The change is passed unrun, as a lambda that applies only newValue to the options.
            // Both values go along as the record's arguments, and Guid.Empty fills the last id.
            _logger.Log(() => changingAction(storageOptions, newValue), EventKind.StorageOptionChanged, EventKind.StorageOptionNotChanged,
                storageOptions, Guid.Empty, oldValue, newValue);
        }
    }
}
