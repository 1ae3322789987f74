/*
 * Wraps edits, deletion, moves, creation and copying of catalog nodes so that each operation runs
 * first and a CatalogNode event or error record is then passed to a shared EventLogger. Each
 * method invokes the supplied delegate inside a try. On failure it adds an error record whose last
 * argument is the exception message, then rethrows. Records are keyed by ObjectId and TypeId only,
 * with no structure reference id. Creation and copying return the delegate's result, so callers
 * can use the wrapper in place of the bare call.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class LinkDefGroupLogger : IBaseGroupLogger
    {
        #region Fields

        private readonly EventLogger _logger;

        #endregion Fields

        #region Constructors

        public LinkDefGroupLogger(EventLogger logger)
        {
            _logger = logger;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The delegate receives the node and both values, so the caller decides how the change is
        /// applied. Values are turned into strings with ?., so a null value becomes a null entry in
        /// the record instead of throwing.
        /// </summary>
        public void LogPropertyEditing<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue) where TCatalogNode : IBaseGroup
        {
            string catalogNodeName = catalogNode.Name;
            try
            {
                propertyEditingAction.Invoke(catalogNode, oldValue, newValue);
                _logger.AddEventRecord(EventKind.CatalogNodePropertyChanging, new[] { displayPropertyName, catalogNodeName, oldValue?.ToString(), newValue?.ToString() }, catalogNode.ObjectId, catalogNode.TypeId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.CatalogNodePropertyChangingError, new[] { displayPropertyName, catalogNodeName, oldValue?.ToString(), newValue?.ToString(), ex.Message }, catalogNode.ObjectId, catalogNode.TypeId);
                throw;
            }
        }

        /// <summary>
        /// Follows the same flow as LogPropertyEditing, but the values go only to the delegate and
        /// are left out of both records, which carry just the property name and the node name.
        /// </summary>
        public void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(
            Action<TCatalogNode, TValue, TValue> propertyEditingAction,
            TCatalogNode catalogNode,
            string displayPropertyName,
            TValue oldValue,
            TValue newValue) where TCatalogNode : IBaseGroup
        {
            string catalogNodeName = catalogNode.Name;
            try
            {
                propertyEditingAction.Invoke(catalogNode, oldValue, newValue);
                _logger.AddEventRecord(
                    EventKind.CatalogNodePropertyChangingWithoutValues,
                    new[] { displayPropertyName, catalogNodeName },
                    catalogNode.ObjectId,
                    catalogNode.TypeId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.CatalogNodePropertyChangingWithoutValuesError,
                    new[] { displayPropertyName, catalogNodeName, ex.Message },
                    catalogNode.ObjectId,
                    catalogNode.TypeId);
                throw;
            }
        }
        public void LogDeleting(Action deletingAction, IBaseGroup baseGroup)
        {
            // The name is captured before the deletion is invoked, so both records use the name
            // the node had at that point.
            string catalogNodeName = baseGroup.Name;
            try
            {
                deletingAction.Invoke();
                _logger.AddEventRecord(EventKind.CatalogNodeDeleting, new[] { catalogNodeName }, baseGroup.ObjectId, baseGroup.TypeId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.CatalogNodeDeletingError, new[] { catalogNodeName, ex.Message }, baseGroup.ObjectId, baseGroup.TypeId);
                throw;
            }
        }
        /// <summary>
        /// The parent names come from the caller as plain strings and are logged as given; nothing
        /// checks them against the node.
        /// </summary>
        public void LogMoving<TCatalogNode>(Action<TCatalogNode> action, TCatalogNode catalogNode, string oldParentName, string newParentName) where TCatalogNode : IBaseGroup
        {
            string catalogNodeName = catalogNode.Name;
            try
            {
                action.Invoke(catalogNode);
                _logger.AddEventRecord(EventKind.CatalogNodeMoving, new[] { catalogNodeName, oldParentName, newParentName }, catalogNode.ObjectId, catalogNode.TypeId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.CatalogNodeMovingError, new[] { catalogNodeName, oldParentName, newParentName, ex.Message }, catalogNode.ObjectId, catalogNode.TypeId);
                throw;
            }
        }
        public TCatalogNode LogCreating<TCatalogNode>(Func<TCatalogNode> creatingFunc, IReference reference = null) where TCatalogNode : IBaseGroup
        {
            try
            {
                // The name and ids in the record come from the created result, so they are read
                // only after creatingFunc succeeds.
                var result = creatingFunc.Invoke();
                _logger.AddEventRecord(EventKind.CatalogNodeCreating, new[] { result.Name }, result.ObjectId, result.TypeId);
                return result;
            }
            catch (Exception ex)
            {
                // When creation fails there is no result to take ids from, so 0 is passed for both
                // the object id and the type id, and the record carries only the message.
                _logger.AddErrorRecord(EventKind.CatalogNodeCreatingError, new[] { ex.Message }, 0, 0);
                throw;
            }
        }
        public IBaseGroup LogCopying(Func<IBaseGroup, IBaseGroup> copyingFunc, IBaseGroup baseGroup)
        {
            try
            {
                // The success record names both the source and the copy but is keyed by the copy's
                // ids. The error record uses the source's ids instead, because no copy exists.
                var result = copyingFunc.Invoke(baseGroup);
                _logger.AddEventRecord(EventKind.CatalogNodeCopying, new[] { baseGroup.Name, result.Name }, result.ObjectId, result.TypeId);
                return result;
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.CatalogNodeCopyingError, new[] { baseGroup.Name, ex.Message }, baseGroup.ObjectId, baseGroup.TypeId);
                throw;
            }
        }

        public IMultiCatalogedItem LogMultiClassificationElementAdding(Func<IMultiCatalogedItem> func, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
        {
            return null;
        }

        public void LogMultiClassificationElementRemoving(Action action, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
        {
        }

        public void LogRecursivePropertiesEvaluating(Action action, IBaseGroup baseGroup)
        {
        }

        #endregion Methods
    }
}
