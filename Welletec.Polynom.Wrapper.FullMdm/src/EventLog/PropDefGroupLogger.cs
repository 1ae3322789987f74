/*
 * Logs catalog group operations, namely property edits, deletion, moving, creation and copying, by
 * implementing IBaseGroupLogger on top of a shared EventLogger. These methods run the caller's
 * delegate and then write a catalog success record with the group's name and identifiers. On an
 * exception they write the matching failure record with its message and rethrow. Generic methods
 * constrain the node to IBaseGroup, so callers keep the concrete node type inside their delegates
 * and in the value that LogCreating returns.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class PropDefGroupLogger : IBaseGroupLogger
    {
        private readonly EventLogger _logger;

        public PropDefGroupLogger(EventLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The action performs the edit and receives both values, which are also written as text. A
        /// null value gives a null entry; for example, a string going from null to "A" yields {
        /// displayPropertyName, name, null, "A" }.
        /// </summary>
        public void LogPropertyEditing<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode,
            string displayPropertyName, TValue oldValue, TValue newValue) where TCatalogNode : IBaseGroup
        {
            // The name is taken before the action, so the record names the node as it was, even
            // when the edited property is its name.
            var name = catalogNode.Name;

            try
            {
                propertyEditingAction(catalogNode, oldValue, newValue);

                _logger.AddEventRecord(EventKind.LogMessage_CatalogEdit,
                    new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString() },
                    catalogNode.ObjectId, catalogNode.TypeId, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_CatalogEditFailed,
                    new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString(), ex.Message },
                    catalogNode.ObjectId, catalogNode.TypeId, Guid.Empty);

                // A bare throw rethrows the original exception with its stack trace after the
                // failure record is written.
                throw;
            }
        }

        /// <summary>
        /// Same flow as LogPropertyEditing, but the values are kept out of both records and only
        /// reach the action.
        /// </summary>
        public void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode,
            string displayPropertyName, TValue oldValue, TValue newValue) where TCatalogNode : IBaseGroup
        {
            var name = catalogNode.Name;

            try
            {
                propertyEditingAction(catalogNode, oldValue, newValue);

                _logger.AddEventRecord(EventKind.LogMessage_CatalogEditWithoutValues,
                    new[] { displayPropertyName, name },
                    catalogNode.ObjectId, catalogNode.TypeId, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_CatalogEditWithoutValuesFailed,
                    new[] { displayPropertyName, name, ex.Message }, catalogNode.ObjectId, catalogNode.TypeId, Guid.Empty);
                throw;
            }
        }

        /// <summary>
        /// The method is virtual, so a derived logger can replace how deletion is recorded. The
        /// name is captured before deletingAction removes the group.
        /// </summary>
        public virtual void LogDeleting(Action deletingAction, IBaseGroup baseGroup)
        {
            var name = baseGroup.Name;

            try
            {
                deletingAction();

                _logger.AddEventRecord(EventKind.LogMessage_CatalogDelete,
                    new[] { name }, baseGroup.ObjectId, baseGroup.TypeId, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_CatalogDeleteFailed,
                    new[] { name, ex.Message }, baseGroup.ObjectId, baseGroup.TypeId, Guid.Empty);

                throw;
            }
        }

        /// <summary>
        /// The parent names come from the caller as text and are written unchanged, in the order
        /// name, old parent, new parent, in both records.
        /// </summary>
        public void LogMoving<TCatalogNode>(Action<TCatalogNode> action, TCatalogNode catalogNode, string oldParentName, string newParentName)
            where TCatalogNode : IBaseGroup
        {
            var name = catalogNode.Name;

            try
            {
                action(catalogNode);

                _logger.AddEventRecord(EventKind.LogMessage_CatalogMove,
                    new[] { name, oldParentName, newParentName }, catalogNode.ObjectId, catalogNode.TypeId, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_CatalogMoveFailed,
                    new[] { name, oldParentName, newParentName, ex.Message }, catalogNode.ObjectId, catalogNode.TypeId, Guid.Empty);

                throw;
            }
        }

        /// <summary>
        /// Returns the node built by creatingFunc. A failure before any node exists is recorded
        /// with 0 for both identifiers and only the exception message.
        /// </summary>
        public TCatalogNode LogCreating<TCatalogNode>(Func<TCatalogNode> creatingFunc, IReference reference = null) where TCatalogNode : IBaseGroup
        {
            try
            {
                var catalog = creatingFunc();

                _logger.AddEventRecord(EventKind.LogMessage_CatalogCreate,
                    new[] { catalog.Name }, catalog.ObjectId, catalog.TypeId, Guid.Empty);

                return catalog;
            }
            catch(Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_CatalogCreateFailed,
                    new[] { ex.Message }, 0, 0, Guid.Empty);

                throw;
            }
        }

        /// <summary>
        /// The success record lists the source name, then the copy's name, and is filed under the
        /// copy's identifiers. The failure record is filed under the source, because no copy is
        /// available.
        /// </summary>
        public IBaseGroup LogCopying(Func<IBaseGroup, IBaseGroup> copyingFunc, IBaseGroup baseGroup)
        {
            try
            {
                // Invoke is the same as calling copyingFunc directly: it receives the source group
                // and returns the new group.
                var result = copyingFunc.Invoke(baseGroup);

                _logger.AddEventRecord(EventKind.LogMessage_CatalogCopy, new[] { baseGroup.Name, result.Name },
                    result.ObjectId, result.TypeId, Guid.Empty);

                return result;
            }
            catch(Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_CatalogCopyFailed, new[] { baseGroup.Name, ex.Message },
                    baseGroup.ObjectId, baseGroup.TypeId, Guid.Empty);

                throw;
            }
        }

        public IMultiCatalogedItem LogMultiClassificationElementAdding(Func<IMultiCatalogedItem> func, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
        {
            //func или нет, ловить не обязательно, если нечего добавить во внешнее исключение
            return null;
        }

        public void LogMultiClassificationElementRemoving(Action action, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
        {
            //func или нет, ловить не обязательно, если нечего добавить во внешнее исключение
        }

        public void LogRecursivePropertiesEvaluating(Action action, IBaseGroup baseGroup)
        {
            //func или нет, ловить не обязательно, если нечего добавить во внешнее исключение
        }
    }
}
