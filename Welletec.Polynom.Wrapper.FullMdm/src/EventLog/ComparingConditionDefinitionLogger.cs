/*
 * Wraps each operation on a comparing condition definition in a call to EventLogger.Log, which
 * runs it and then writes a success record, or an error record before rethrowing. Each record
 * passes Guid.Empty as its reference id. The names in the parts come from EventLogger.NameOf: the
 * Name of an IAbleToHaveName, or else ToString.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the operations on comparing condition definitions of link definitions: each operation
    /// runs first and is then logged as a success, or as an error followed by a rethrow.
    /// </summary>
    public class ComparingConditionDefinitionLogger
    {
        private readonly EventLogger _logger;

        public ComparingConditionDefinitionLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public T LogCreating<TOwner, T>(Func<TOwner, T> creatingFunc, TOwner linkDefinition)
        {
            // The logged item is null, so the success record takes its ids from the created result
            // when it is IIdentificable and appends the result's name, for example parts ["Link
            // A"] become ["Link A", "Cond 1"]. An error record has zero ids.
            return _logger.Log(() => creatingFunc(linkDefinition), EventKind.ComparingConditionDefinitionCreated,
                EventKind.ComparingConditionDefinitionNotCreated, null, Guid.Empty, EventLogger.NameOf(linkDefinition));
        }

        public void LogPropertyEditing<T>(Action<IComparingConditionDefinition, T, T> propertyEditingAction,
            IComparingConditionDefinition comparingConditionDefinition, string displayPropertyName, T oldValue, T newValue)
        {
            // A null old or new value gives a null part, which string.Join writes as empty, so the
            // message can read "...; Cond 1; ; 5".
            _logger.Log(() => propertyEditingAction(comparingConditionDefinition, oldValue, newValue),
                EventKind.ComparingConditionDefinitionPropertyEdited, EventKind.ComparingConditionDefinitionPropertyNotEdited,
                comparingConditionDefinition, Guid.Empty,
                displayPropertyName, EventLogger.NameOf(comparingConditionDefinition), oldValue?.ToString(), newValue?.ToString());
        }

        public void LogDeleting(Action deletingAction, IComparingConditionDefinition comparingConditionDefinition)
        {
            _logger.Log(deletingAction, EventKind.ComparingConditionDefinitionDeleted, EventKind.ComparingConditionDefinitionNotDeleted,
                comparingConditionDefinition, Guid.Empty, EventLogger.NameOf(comparingConditionDefinition));
        }

        public TResult LogPropertyAdding<TEnd, TQualifier, TResult>(Func<TEnd, TResult> addingFunc, TEnd definitionEnd, TQualifier propertyQualifier)
        {
            // The definition end is the logged item, so its ids are used if it is IIdentificable
            // and the result's ids otherwise. The result's name is appended only when the end is
            // null.
            return _logger.Log(() => addingFunc(definitionEnd), EventKind.ComparingConditionDefinitionPropertyAdded,
                EventKind.ComparingConditionDefinitionPropertyNotAdded, definitionEnd, Guid.Empty, EventLogger.NameOf(propertyQualifier));
        }

        public TResult LogPropertyRemoving<TEnd, TQualifier, TResult>(Func<TEnd, TResult> removingFunc, TEnd definitionEnd, TQualifier propertyQualifier)
        {
            return _logger.Log(() => removingFunc(definitionEnd), EventKind.ComparingConditionDefinitionPropertyRemoved,
                EventKind.ComparingConditionDefinitionPropertyNotRemoved, definitionEnd, Guid.Empty, EventLogger.NameOf(propertyQualifier));
        }
    }
}
