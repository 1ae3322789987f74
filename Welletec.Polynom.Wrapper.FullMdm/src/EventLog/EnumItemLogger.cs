/*
 * Base class for the typed item loggers. It sends value changes and deletions of enum items to
 * EventLogger, with the item as the logged object and Guid.Empty as the reference id.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the changes of the items of enumerated property definitions; the typed loggers of the
    /// items derive from it.
    /// </summary>
    public abstract class EnumItemLogger
    {
        private readonly EventLogger _logger;

        protected EnumItemLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public void LogValueChanging<TItem, TDefinition, T>(Action changingAction, TItem enumItem, TDefinition propertyDefinition, T oldValue, T newValue)
        {
            // The old and new values follow the definition's name as ToString text. A null value
            // becomes an empty part.
            _logger.Log(changingAction, EventKind.EnumItemValueChanged, EventKind.EnumItemValueNotChanged, enumItem, Guid.Empty,
                EventLogger.NameOf(propertyDefinition), oldValue?.ToString(), newValue?.ToString());
        }

        public void LogDeleting<TItem, TDefinition>(Action<TDefinition, TItem> deletingAction, TItem enumItem, TDefinition propertyDefinition)
        {
            // The action gets the definition first and the item second, the reverse of this
            // method's own parameter order.
            _logger.Log(() => deletingAction(propertyDefinition, enumItem), EventKind.EnumItemDeleted, EventKind.EnumItemNotDeleted,
                enumItem, Guid.Empty, EventLogger.NameOf(propertyDefinition), EventLogger.NameOf(enumItem));
        }
    }
}
