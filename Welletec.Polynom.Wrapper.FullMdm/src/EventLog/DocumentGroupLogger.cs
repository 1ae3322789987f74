/*
 * Runs each document-group operation (property edits, deletion, moving, creation, copying,
 * multi-classification changes, appointed concepts, recursive evaluation and appointed formulas)
 * through a delegate supplied by the caller, and records the outcome in the event log. Each
 * wrapper reads names and the catalog reference id before the delegate runs. It then invokes the
 * delegate and writes an EventKind success record through AddEventRecord. If the delegate throws,
 * it writes the matching error record through AddErrorRecord and rethrows with throw;, so callers
 * still see the original exception. The only state is the injected EventLogger, shared by all
 * methods.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class DocumentGroupLogger : BaseGroupLogger
    {
        /// <summary>
        /// Sink for every success and error record this class writes; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly EventLogger _logger;

        public DocumentGroupLogger(EventLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Reaches the owning catalog and casts it to IDocumentCatalog to get its Reference.Id.
        /// Every caller runs this outside its try block, so a group whose BaseCatalog is not a
        /// document catalog throws InvalidCastException before anything is logged.
        /// </summary>
        private static Guid GetReferenceId(IBaseGroup baseGroup) => ((IDocumentCatalog)baseGroup.BaseCatalog).Reference.Id;

        public override void LogPropertyEditing<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            // The name is captured before the edit runs, so if the edited property is the name
            // itself (for example "A" renamed to "B"), both the success and error records carry
            // "A".
            var catalogNodeName = catalogNode.Name;
            // The generic node is cast to IBaseGroup here, outside the try block. A node that is
            // not a group fails with InvalidCastException and leaves no error record.
            var referenceId = GetReferenceId((IBaseGroup)catalogNode);

            try
            {
                propertyEditingAction.Invoke(catalogNode, oldValue, newValue);
                // Payload order is property name, node name, old value, new value. A null value
                // becomes a null entry through ?. rather than causing a NullReferenceException.
                _logger.AddEventRecord(
                    EventKind.DocumentGroupPropertyEditing,
                    [displayPropertyName, catalogNodeName, oldValue?.ToString(), newValue?.ToString()],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
            }
            catch (Exception ex)
            {
                // The error record repeats the success payload and appends ex.Message as the last
                // entry, so it has five entries instead of four.
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupPropertyEditingError,
                    [displayPropertyName, catalogNodeName, oldValue?.ToString(), newValue?.ToString(), ex.Message],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
                // A bare throw keeps the original stack trace; the log record is only a side
                // effect and does not swallow the failure.
                throw;
            }
        }

        /// <summary>
        /// Same flow as LogPropertyEditing, but the values are omitted from the record. The old and
        /// new values still reach the editing delegate unchanged.
        /// </summary>
        public override void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            var catalogNodeName = catalogNode.Name;
            var referenceId = GetReferenceId((IBaseGroup)catalogNode);

            try
            {
                propertyEditingAction(catalogNode, oldValue, newValue);

                // Only the property display name and node name are logged, which suits values that
                // should not be shown as text.
                _logger.AddEventRecord(
                    EventKind.DocumentGroupPropertyEditingWithoutValues,
                    [displayPropertyName, catalogNodeName],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupPropertyEditingWithoutValuesError,
                    [displayPropertyName, catalogNodeName, ex.Message],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
                throw;
            }
        }

        public override void LogDeleting(Action deletingAction, IBaseGroup baseGroup)
        {
            // The name and reference id are read before deletion, so the record describes the
            // group as it was. ObjectId and TypeId, however, are read from the same object after
            // the delegate has run.
            var baseGroupName = baseGroup.Name;
            var referenceId = GetReferenceId(baseGroup);

            try
            {
                // The deletion delegate gets no arguments; the caller binds whatever the delegate
                // needs.
                deletingAction();
                _logger.AddEventRecord(
                    EventKind.DocumentGroupDeleting,
                    [baseGroupName],
                    baseGroup.ObjectId,
                    baseGroup.TypeId,
                    referenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupDeletingError,
                    [baseGroupName, ex.Message],
                    baseGroup.ObjectId,
                    baseGroup.TypeId,
                    referenceId);
                throw;
            }
        }

        /// <summary>
        /// The parent names come from the caller as plain strings; this method does not check them
        /// against the node's real parents.
        /// </summary>
        public override void LogMoving<TCatalogNode>(Action<TCatalogNode> action, TCatalogNode catalogNode, string oldParentName, string newParentName)
        {
            var catalogNodeName = catalogNode.Name;
            // The reference id is read before the move. If the move changes the node's catalog,
            // the record still points at the original reference.
            var referenceId = GetReferenceId((IBaseGroup)catalogNode);

            try
            {
                action.Invoke(catalogNode);

                _logger.AddEventRecord(
                    EventKind.DocumentGroupMoving,
                    [catalogNodeName, oldParentName, newParentName],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupMovingError,
                    [catalogNodeName, oldParentName, newParentName, ex.Message],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
                throw;
            }
        }

        public override TCatalogNode LogCreating<TCatalogNode>(Func<TCatalogNode> creatingFunc, IReference reference)
        {
            // The node does not exist yet, so the reference id is taken directly from the passed
            // reference instead of GetReferenceId.
            var referenceId = reference.Id;

            try
            {
                var catalogNode = creatingFunc.Invoke();
                // The success record is keyed by the new node's ObjectId and TypeId, which exist
                // only once creatingFunc has returned.
                _logger.AddEventRecord(
                    EventKind.DocumentGroupCreate,
                    [catalogNode.Name],
                    catalogNode.ObjectId,
                    catalogNode.TypeId,
                    referenceId);
                return catalogNode;
            }
            catch (Exception ex)
            {
                // With no node created, the error record uses 0 for both the object id and the
                // type id; only the reference id ties it to a catalog.
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupCreatingError,
                    [ex.Message],
                    0,
                    0,
                    referenceId);
                throw;
            }
        }

        public override IBaseGroup LogCopying(Func<IBaseGroup, IBaseGroup> copyingFunc, IBaseGroup baseGroup)
        {
            // The reference id comes from the source group, so the copy is logged under the
            // source's catalog reference even if the result lives elsewhere.
            var referenceId = GetReferenceId(baseGroup);

            try
            {
                var result = copyingFunc(baseGroup);

                // Success is keyed by the copy's ids and names both the source and the copy. The
                // error record below uses the source group's ids instead, because no copy exists.
                _logger.AddEventRecord(
                    EventKind.DocumentGroupCopy,
                    [baseGroup.Name, result.Name],
                    result.ObjectId,
                    result.TypeId,
                    referenceId);

                return result;
            }
            catch (Exception ex)
            {
                // The EventKind name DocumentGroupCopiingError is used exactly as declared.
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupCopiingError,
                    [baseGroup.Name, ex.Message],
                    baseGroup.ObjectId,
                    baseGroup.TypeId,
                    referenceId);
                throw;
            }
        }

        /// <summary>
        /// Records are keyed by the property owner's ids, not the multi-group's. The reference id
        /// is still taken from the multi-group.
        /// </summary>
        public override IMultiCatalogedItem LogMultiClassificationElementAdding(
            Func<IMultiCatalogedItem> func,
            IMultiGroup multiGroup,
            IGroupPropertyOwner groupPropertyOwner)
        {
            var multiGroupName = multiGroup.Name;
            var groupPropertyOwnerName = groupPropertyOwner.Name;
            var referenceId = GetReferenceId(multiGroup);

            // result is declared before the try block and returned after it. The return is reached
            // only when both the delegate and the success record completed.
            IMultiCatalogedItem result;
            try
            {
                result = func.Invoke();
                // The logged payload names the multi-group and the owner but nothing about the
                // returned item.
                _logger.AddEventRecord(
                    EventKind.DocumentGroupMultiClassificationElementAdding,
                    [multiGroupName, groupPropertyOwnerName],
                    groupPropertyOwner.ObjectId,
                    groupPropertyOwner.TypeId,
                    referenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupMultiClassificationElementAddingError,
                    [multiGroupName, groupPropertyOwnerName, ex.Message],
                    groupPropertyOwner.ObjectId,
                    groupPropertyOwner.TypeId,
                    referenceId);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Mirrors the adding wrapper. The removal is an Action, so nothing is returned, and the
        /// record again uses the owner's ids.
        /// </summary>
        public override void LogMultiClassificationElementRemoving(
            Action action,
            IMultiGroup multiGroup,
            IGroupPropertyOwner groupPropertyOwner)
        {
            var multiGroupName = multiGroup.Name;
            var groupPropertyOwnerName = groupPropertyOwner.Name;
            var referenceId = GetReferenceId(multiGroup);

            try
            {
                action.Invoke();

                _logger.AddEventRecord(
                    EventKind.DocumentGroupMultiClassificationElementRemoving,
                    [multiGroupName, groupPropertyOwnerName],
                    groupPropertyOwner.ObjectId,
                    groupPropertyOwner.TypeId,
                    referenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupMultiClassificationElementRemovingError,
                    [multiGroupName, groupPropertyOwnerName, ex.Message],
                    groupPropertyOwner.ObjectId,
                    groupPropertyOwner.TypeId,
                    referenceId);
                throw;
            }
        }

        /// <summary>
        /// This is a plain public method, not an override. It logs against the document group's ids
        /// and carries the group and concept names.
        /// </summary>
        public void LogAddAppointedConcept(
            Action action,
            IDocumentGroup documentGroup,
            IConcept concept)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var referenceId = GetReferenceId(documentGroup);

            try
            {
                action.Invoke();

                // The concept's own ids are not recorded; only its name appears in the payload.
                _logger.AddEventRecord(EventKind.DocumentGroupEditing_AppointedConceptAdd, [documentGroupName, conceptName], documentGroup.ObjectId, documentGroup.TypeId, referenceId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.DocumentGroupEditingError_AppointedConceptAdd, [documentGroupName, conceptName, e.Message], documentGroup.ObjectId, documentGroup.TypeId, referenceId);

                throw;
            }
        }

        /// <summary>
        /// The delegate's boolean is passed back to the caller unchanged.
        /// </summary>
        public bool LogRemoveAppointedConcept(
            Func<bool> func,
            IDocumentGroup documentGroup,
            IConcept concept)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var referenceId = GetReferenceId(documentGroup);

            try
            {
                var result = func.Invoke();
                // A success record is written only when the delegate returns true. A false result
                // returns with no record at all, neither success nor error.
                if (result) 
                    _logger.AddEventRecord(EventKind.DocumentGroupEditing_AppointedConceptRemove, [documentGroupName, conceptName], documentGroup.ObjectId, documentGroup.TypeId, referenceId);
                return result;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.DocumentGroupEditingError_AppointedConceptRemove, [documentGroupName, conceptName, e.Message], documentGroup.ObjectId, documentGroup.TypeId, referenceId);

                throw;
            }
        }

        /// <summary>
        /// The old and new values are used only for the log; the action receives nothing and must
        /// capture the change itself.
        /// </summary>
        public void LogAppointedConceptPropertyChanging(
            Action action,
            IDocumentGroup documentGroup,
            IConcept concept,
            string propertyName,
            object oldValue,
            object newValue)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var referenceId = GetReferenceId(documentGroup);

            try
            {
                action.Invoke();
                // Payload order here is concept name first, then group name, then property name
                // and values. This differs from the add and remove records, which put the group
                // name first.
                _logger.AddEventRecord(
                    EventKind.DocumentGroupEditing_AppointedConceptPropertyEdit,
                    [conceptName, documentGroupName, propertyName, oldValue?.ToString(), newValue?.ToString()],
                    documentGroup.ObjectId, documentGroup.TypeId, referenceId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupEditingError_AppointedConceptPropertyEdit,
                    [conceptName, documentGroupName, propertyName, oldValue?.ToString(), newValue?.ToString(), e.Message],
                    documentGroup.ObjectId, documentGroup.TypeId, referenceId);

                throw;
            }
        }

        /// <summary>
        /// One evaluation can produce up to two records: a start record, then either a completion
        /// record or an error record.
        /// </summary>
        public override void LogRecursivePropertiesEvaluating(Action action, IBaseGroup baseGroup)
        {
            var baseGroupName = baseGroup.Name;
            var referenceId = GetReferenceId(baseGroup);

            // The start record is written outside the try block. If writing it throws, the action
            // never runs and no error record is written.
            _logger.AddEventRecord(EventKind.DocumentGroup_RecursivePropertiesEvaluatingStart, [baseGroupName], baseGroup.ObjectId, baseGroup.TypeId, referenceId);
            try
            {
                action.Invoke();
                _logger.AddEventRecord(EventKind.DocumentGroup_RecursivePropertiesEvaluating, [baseGroupName], baseGroup.ObjectId, baseGroup.TypeId, referenceId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.DocumentGroupError_RecursivePropertiesEvaluating, [baseGroupName, e.Message], baseGroup.ObjectId, baseGroup.TypeId, referenceId);

                throw;
            }
        }

        /// <summary>
        /// All names and ids are captured into locals up front, so both records use values from
        /// before the formula was added.
        /// </summary>
        public IAppointedFormula LogAddingAppointedFormula(
            Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
            IFormulaTargetQualifier formulaTargetQualifier, IDocumentGroup documentGroup, IFormula formula)
        {
            var documentGroupName = documentGroup.Name;
            var formulaTargetQualifierName = formulaTargetQualifier.DisplayName;
            // The contract name is read through formulaTargetQualifier.Contract, which is
            // dereferenced before the try block.
            var contractName = formulaTargetQualifier.Contract.Name;
            var groupId = documentGroup.ObjectId;
            var typeId = documentGroup.TypeId;
            var referenceId = GetReferenceId(documentGroup);
            var formulaName = formula.Name;

            try
            {
                // The document group is passed to the delegate as the formula appointer, in the
                // order qualifier, appointer, formula.
                var result = addingFunc.Invoke(formulaTargetQualifier, documentGroup, formula);

                // Payload order is group name, formula name, qualifier display name, contract
                // name, and is shared by the add and remove records.
                _logger.AddEventRecord(
                    EventKind.DocumentGroup_FormulaAdd,
                    [documentGroupName, formulaName, formulaTargetQualifierName, contractName],
                    groupId,
                    typeId,
                    referenceId);

                return result;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupError_FormulaAdd,
                    [documentGroupName, formulaName, formulaTargetQualifierName, contractName, e.Message],
                    groupId,
                    typeId,
                    referenceId);
                throw;
            }
        }

        /// <summary>
        /// Same capture-then-run flow as LogAddingAppointedFormula. The delegate returns nothing,
        /// so there is no result to pass back.
        /// </summary>
        public void LogRemovingAppointedFormula(
            Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
            IFormulaTargetQualifier formulaTargetQualifier,
            IDocumentGroup documentGroup,
            IFormula formula)
        {
            var documentGroupName = documentGroup.Name;
            var formulaTargetQualifierName = formulaTargetQualifier.DisplayName;
            var contractName = formulaTargetQualifier.Contract.Name;
            var groupId = documentGroup.ObjectId;
            var typeId = documentGroup.TypeId;
            var referenceId = GetReferenceId(documentGroup);
            var formulaName = formula.Name;

            try
            {
                // The arguments reach the removal delegate in the same order as in the adding
                // wrapper.
                removingAction.Invoke(formulaTargetQualifier, documentGroup, formula);

                _logger.AddEventRecord(
                    EventKind.DocumentGroup_FormulaRemove,
                    [documentGroupName, formulaName, formulaTargetQualifierName, contractName],
                    groupId,
                    typeId,
                    referenceId);

            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupError_FormulaRemove,
                    [documentGroupName, formulaName, formulaTargetQualifierName, contractName, e.Message],
                    groupId,
                    typeId,
                    referenceId);
                throw;
            }
        }

        /// <summary>
        /// The qualifier and contract are read from the existing appointed formula, not passed
        /// separately.
        /// </summary>
        public void LogChangingAppointedFormula(
            Action<IAppointedFormula, IFormula> changingAction,
            IAppointedFormula appointedFormula, IDocumentGroup documentGroup, IFormula oldFormula, IFormula newFormula)
        {
            var documentGroupName = documentGroup.Name;
            var formulaTargetQualifierName = appointedFormula.FormulaTargetQualifier.DisplayName;
            var contractName = appointedFormula.FormulaTargetQualifier.Contract.Name;
            var groupId = documentGroup.ObjectId;
            var typeId = documentGroup.TypeId;
            var referenceId = GetReferenceId(documentGroup);
            var oldFormulaName = oldFormula.Name;
            // Both formula names are captured before the change so the record shows the old one
            // and the new one.
            var newFormulaName = newFormula.Name;

            try
            {
                // The delegate receives only the appointed formula and the new formula. oldFormula
                // is used only to build the log payload.
                changingAction.Invoke(appointedFormula, newFormula);

                // Payload order here is group, qualifier, contract, old formula, new formula. This
                // differs from the add and remove records, where the formula name comes second.
                _logger.AddEventRecord(
                    EventKind.DocumentGroup_FormulaChange, [
                        documentGroupName,
                        formulaTargetQualifierName,
                        contractName,
                        oldFormulaName,
                        newFormulaName], groupId, typeId, referenceId);
            }
            catch (Exception e)
            {
                // The error payload repeats the success payload and appends e.Message last.
                _logger.AddErrorRecord(
                    EventKind.DocumentGroupError_FormulaChange, [
                        documentGroupName,
                        formulaTargetQualifierName,
                        contractName,
                        oldFormulaName,
                        newFormulaName,
                        e.Message], groupId, typeId, referenceId);
                // Rethrowing leaves the caller to handle a failed change; no rollback happens
                // here.
                throw;
            }
        }
    }
}
