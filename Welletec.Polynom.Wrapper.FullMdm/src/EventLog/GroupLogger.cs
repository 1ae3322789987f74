/*
 * Wraps each group-related operation (editing, deleting, moving, creating, copying, classification
 * changes, appointed concepts, documents, formulas, contracts, dynamic properties) so that it
 * writes an audit entry to an EventLogger. Every wrapper follows one shape: read names and
 * identifiers up front, run the caller's delegate, then write a success event, or on an exception
 * write an error entry with the exception message appended and rethrow. The delegate always runs
 * before its success record, so an event is logged only for an operation that completed.
 * Property-value changes and value formatting are handed to PropertyOwnerLogger together with the
 * shared concept and common model registry.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using System;


namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Overrides the BaseGroupLogger hooks and adds group-only wrappers; it holds no mutable state,
    /// so each call is independent of the others.
    /// </summary>
    public class GroupLogger : BaseGroupLogger
    {
        /// <summary>
        /// Passed to PropertyOwnerLogger when it formats property values with their measure units,
        /// and when value changes are delegated to it.
        /// </summary>
        private readonly ICommonModelRegistry _commonModelRegistry;
        /// <summary>
        /// Used to format a property qualifier's contract part for log arguments, and forwarded
        /// when value changes are delegated.
        /// </summary>
        private readonly IConcept _concept;
        /// <summary>
        /// Receives every record this class writes: AddEventRecord for success and, in most
        /// wrappers, AddErrorRecord for failure.
        /// </summary>
        private readonly EventLogger _logger;


        public GroupLogger(EventLogger logger, IConcept concept, ICommonModelRegistry commonModelRegistry)
        {
            _logger = logger;
            _concept = concept;
            _commonModelRegistry = commonModelRegistry;
        }

        /// <summary>
        /// Arguments are property, group, old and new; the error variant appends the exception
        /// message. Values are turned into text with null-conditional ToString, so a null old or
        /// new value becomes a null argument rather than throwing.
        /// </summary>
        public override void LogPropertyEditing<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction,
            TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            // The name and reference id are read before the edit, so both records describe the
            // group as it was when the call began, even if the edit renames it.
            var groupName = catalogNode.Name;
            // This is outside the try, so a failed catalog cast propagates without an error
            // record.
            var groupId = GetReferenceId(catalogNode);

            try
            {
                propertyEditingAction(catalogNode, oldValue, newValue);
                _logger.AddEventRecord(EventKind.GroupPropertyEdited,
                    new[] { displayPropertyName, groupName, oldValue?.ToString(), newValue?.ToString() },
                    catalogNode.ObjectId, catalogNode.TypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupPropertyEditingError,
                    new[] { displayPropertyName, groupName, oldValue?.ToString(), newValue?.ToString(), exc.Message },
                    catalogNode.ObjectId, catalogNode.TypeId, groupId);
                // A bare throw rethrows the original exception with its stack intact, so callers
                // see the failure exactly as if the logger were not there.
                throw;
            }
        }

        /// <summary>
        /// Same flow as LogPropertyEditing, but old and new values go only to the delegate; the
        /// records carry just the property and group names.
        /// </summary>
        public override void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(Action<TCatalogNode, TValue, TValue> propertyEditingAction,
            TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            var groupName = catalogNode.Name;
            var groupId = GetReferenceId(catalogNode);

            try
            {
                propertyEditingAction(catalogNode, oldValue, newValue);
                _logger.AddEventRecord(EventKind.GroupPropertyEditedWithoutValues,
                    new[] { displayPropertyName, groupName },
                    catalogNode.ObjectId, catalogNode.TypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupPropertyEditingWithoutValuesError,
                    new[] { displayPropertyName, groupName, exc.Message },
                    catalogNode.ObjectId, catalogNode.TypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// The name and reference id are captured before the delete runs, because afterwards the
        /// group may no longer be usable for reading them.
        /// </summary>
        public override void LogDeleting(Action deletingAction, IBaseGroup baseGroup)
        {
            var groupName = baseGroup.Name;
            var groupId = GetReferenceId(baseGroup);

            try
            {
                deletingAction();
                _logger.AddEventRecord(EventKind.GroupDeleted, new[] { groupName },
                    baseGroup.ObjectId, baseGroup.TypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupDeletingError, new[] { groupName, exc.Message },
                    baseGroup.ObjectId, baseGroup.TypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// Parent names come from the caller rather than from the node, so the record reflects
        /// whatever the caller passes even if it does not match the actual move.
        /// </summary>
        public override void LogMoving<TCatalogNode>(Action<TCatalogNode> action, TCatalogNode catalogNode,
            string oldParentName, string newParentName)
        {
            var groupName = catalogNode.Name;
            var groupId = GetReferenceId(catalogNode);

            try
            {
                action(catalogNode);
                _logger.AddEventRecord(EventKind.GroupMoving, new[] { groupName, oldParentName, newParentName },
                    catalogNode.ObjectId, catalogNode.TypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupMovingError, 
                    new[] { groupName, oldParentName, newParentName, exc.Message },
                    catalogNode.ObjectId, catalogNode.TypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// There is no group before creation, so the reference id comes from the supplied
        /// IReference, not from GetReferenceId.
        /// </summary>
        public override TCatalogNode LogCreating<TCatalogNode>(Func<TCatalogNode> creatingFunc, IReference reference)
        {
            try
            {
                var createdGroup = creatingFunc();
                // The name and ids are taken from the object the factory returned, not from any
                // input.
                _logger.AddEventRecord(EventKind.GroupCreated, new[] { createdGroup.Name },
                    createdGroup.ObjectId, createdGroup.TypeId, reference.Id);
                return createdGroup;
            }
            catch (Exception exc)
            {
                // No object exists on failure, so object id and type id are written as 0 and only
                // the reference id locates the entry.
                _logger.AddErrorRecord(EventKind.GroupCreatingError, new[] { exc.Message}, 0, 0, reference.Id);
                throw;
            }
        }

        /// <summary>
        /// On success the record uses the copy's object id and type id with the source group's
        /// reference id; on failure it falls back to the source group's ids.
        /// </summary>
        public override IBaseGroup LogCopying(Func<IBaseGroup, IBaseGroup> copyingFunc, IBaseGroup baseGroup)
        {
            // The reference id is computed from the source group before copying, so the copy's own
            // catalog is never consulted.
            var referenceId = GetReferenceId(baseGroup);

            try
            {
                var copyGroup = copyingFunc(baseGroup);
                _logger.AddEventRecord(EventKind.GroupCopied, new[] { baseGroup.Name, copyGroup.Name },
                    copyGroup.ObjectId, copyGroup.TypeId, referenceId);
                return copyGroup;
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupCopingError, new[] { baseGroup.Name, exc.Message },
                    baseGroup.ObjectId, baseGroup.TypeId, referenceId);
                throw;
            }
        }

        /// <summary>
        /// All logic is delegated to PropertyOwnerLogger. The four event kinds are passed in a
        /// fixed order: value changed, value error, measure unit changed, measure unit error. That
        /// callee chooses among them, so reordering the array changes which kind each outcome is
        /// logged under.
        /// </summary>
        public void LogPropertyValueChanging(Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
            IGroup group, IPropertyQualifier propertyQualifier,
            IPropertyValueProxy oldValue, IMeasureUnit oldMeasureUnit, IPropertyValueProxy newValue, IMeasureUnit newMeasureUnit)
        {
            // Read here and passed along, alongside the group itself, which is supplied to the
            // callee both as owner and as a later argument.
            var groupName = group.Name;
            PropertyOwnerLogger.LogPropertyValueChanging(changingAction, group, propertyQualifier,
                oldValue, oldMeasureUnit, newValue, newMeasureUnit, GetReferenceId(group), 
                groupName, group, new[] { EventKind.GroupPropertyValueChanged, EventKind.GroupPropertyValueChangingError,
                                          EventKind.GroupPropertyMeasureUnitChanged, EventKind.GroupPropertyMeasureUnitChangingError
                },
                _logger, _concept, true, _commonModelRegistry);
        }

        /// <summary>
        /// The records use the property owner's object id and type id, but the multi-group's
        /// reference id, tying the entry to the item being classified within that catalog.
        /// </summary>
        public override IMultiCatalogedItem LogMultiClassificationElementAdding(
            Func<IMultiCatalogedItem> func, IMultiGroup multiGroup, IGroupPropertyOwner groupPropertyOwner)
        {
            var multiGroupName = multiGroup.Name;
            var groupPropertyOwnerName = groupPropertyOwner.Name;
            var multiGroupId = GetReferenceId(multiGroup);
            // Declared outside the try so the value can be returned after the success record; any
            // exception leaves it unassigned and rethrows instead.
            IMultiCatalogedItem result;

            try
            {
                result = func();
                _logger.AddEventRecord(EventKind.AddingMultiClassificationElement,
                    new[] { multiGroupName, groupPropertyOwnerName },
                    groupPropertyOwner.ObjectId, groupPropertyOwner.TypeId, multiGroupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.AddingMultiClassificationElementError,
                    new[] { multiGroupName, groupPropertyOwnerName, exc.Message },
                    groupPropertyOwner.ObjectId, groupPropertyOwner.TypeId, multiGroupId);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Mirrors LogMultiClassificationElementAdding, with the same id pairing but no return
        /// value.
        /// </summary>
        public override void LogMultiClassificationElementRemoving(Action action, IMultiGroup multiGroup,
            IGroupPropertyOwner groupPropertyOwner)
        {
            var multiGroupName = multiGroup.Name;
            var groupPropertyOwnerName = groupPropertyOwner.Name;
            var multiGroupId = GetReferenceId(multiGroup);

            try
            {
                action();
                _logger.AddEventRecord(EventKind.RemovingMultiClassificationElement,
                    new[] { multiGroupName, groupPropertyOwnerName },
                    groupPropertyOwner.ObjectId, groupPropertyOwner.TypeId, multiGroupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.RemovingMultiClassificationElementError,
                    new[] { multiGroupName, groupPropertyOwnerName, exc.Message },
                    groupPropertyOwner.ObjectId, groupPropertyOwner.TypeId, multiGroupId);
                throw;
            }
        }

        /// <summary>
        /// Reads the group's BaseCatalog as an IMultiCatalog and returns its reference id. A
        /// catalog that does not implement IMultiCatalog raises InvalidCastException. Most callers
        /// invoke this before their try block, so that failure is not logged.
        /// </summary>
        private static Guid GetReferenceId(IBaseGroup baseGroup)
        {
            return ((IMultiCatalog)baseGroup.BaseCatalog).Reference.Id;
        }


        /// <summary>
        /// Unlike the other wrappers, the catalog reference here comes from ParentCatalog, not
        /// through GetReferenceId's BaseCatalog; the cast has the same requirement.
        /// </summary>
        public void LogAddAppointedConcept(Action action, IGroup group, IConcept concept)
        {
            var groupName = group.Name;
            var conceptName = concept.Name;
            var idCatalog = ((IMultiCatalog)group.ParentCatalog).Reference.Id;

            try
            {
                action();
                _logger.AddEventRecord(EventKind.GroupAppointedConceptAdded, new[] { groupName, conceptName },
                    group.ObjectId, group.TypeId, idCatalog);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupAppointedConceptAddingError, 
                    new[] { groupName, conceptName, exc.Message },
                    group.ObjectId, group.TypeId, idCatalog);
                throw;
            }
        }

        /// <summary>
        /// A false result is returned unchanged and writes no record at all, neither event nor
        /// error. Only a true result logs a removal, and an exception logs an error.
        /// </summary>
        public bool LogRemoveAppointedConcept(Func<bool> func, IGroup group, IConcept concept)
        {
            var groupName = group.Name;
            var conceptName = concept.Name;
            var idCatalog = ((IMultiCatalog)group.ParentCatalog).Reference.Id;

            try
            {
                var result = func();
                if (result == true)
                    _logger.AddEventRecord(EventKind.GroupAppointedConceptRemoved,
                        new[] { groupName, conceptName },
                        group.ObjectId, group.TypeId, idCatalog);

                return result;
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupAppointedConceptRemovingError,
                    new[] { groupName, conceptName, exc.Message },
                    group.ObjectId, group.TypeId, idCatalog);
                throw;
            }
        }

        /// <summary>
        /// The argument order puts the concept before the group, unlike the neighbouring wrappers,
        /// and the old and new values become null arguments when null.
        /// </summary>
        public void LogAppointedConceptPropertyChanging(Action action, IGroup group, IConcept concept, string propertyName, 
            object oldValue, object newValue)
        {
            var groupName = group.Name;
            var conceptName = concept.Name;
            var idCatalog = ((IMultiCatalog)group.ParentCatalog).Reference.Id;

            try
            {
                action();
                _logger.AddEventRecord(EventKind.GroupAppointedConceptPropertyChanged,
                    new[] { conceptName, groupName, propertyName, oldValue?.ToString(), newValue?.ToString() }, 
                    group.ObjectId, group.TypeId, idCatalog);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupAppointedConceptPropertyChangingError,
                    new[] { conceptName, groupName, propertyName, oldValue?.ToString(), newValue?.ToString(), exc.Message },
                    group.ObjectId, group.TypeId, idCatalog);
                throw;
            }
        }

        /// <summary>
        /// The document and group names are captured before linking; the catalog reference again
        /// comes from ParentCatalog.
        /// </summary>
        public void LogDocumentLinking(Action action, IGroup group, IDocument document)
        {
            var groupName = group.Name;
            var documentName = document.Name;
            var idCatalog = ((IMultiCatalog)group.ParentCatalog).Reference.Id;

            try
            {
                action();
                _logger.AddEventRecord(EventKind.GroupDocumentLinked, new[] { groupName, documentName },
                    group.ObjectId, group.TypeId, idCatalog);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupDocumentLinkingError,
                    new[] { groupName, documentName, exc.Message },
                    group.ObjectId, group.TypeId, idCatalog);
                throw;
            }
        }

        /// <summary>
        /// Same structure as LogDocumentLinking, with the unlinking event kinds.
        /// </summary>
        public void LogDocumentUnlinking(Action action, IGroup group, IDocument document)
        {
            var groupName = group.Name;
            var documentName = document.Name;
            var idCatalog = ((IMultiCatalog)group.ParentCatalog).Reference.Id;

            try
            {
                action();
                _logger.AddEventRecord(EventKind.GroupDocumentUnlinked, new[] { groupName, documentName },
                    group.ObjectId, group.TypeId, idCatalog);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupDocumentUnlinkingError,
                    new[] { groupName, documentName, exc.Message },
                    group.ObjectId, group.TypeId, idCatalog);
                throw;
            }
        }

        /// <summary>
        /// Takes a before and after snapshot of the property value around the delegate, then logs
        /// only when the value actually changed.
        /// </summary>
        public void LogPropertyValueEvaluating(Action evaluatingAction,
            IConceptualProperty property, IGroup group)
        {
            // The qualifier formatting and reference id are computed outside the try, so the error
            // record can use them; a failure here propagates without any record.
            var propertyQualifierFormatted = PropertyOwnerLogger.FormatContractPart(property.Qualifier, _concept);
            var propertyDisplayName = PropertyOwnerLogger.FormatPropertyDisplayName(property.Qualifier);
            var idReference = GetReferenceId(group);

            try
            {
                // The snapshot is taken inside the try, so a failure while reading or formatting
                // the old value is also logged as an evaluating error.
                var oldPropertyValue = property.Value?.ToProxy();
                // The measure unit read here is used to format both the old and the new value.
                var oldMeasureUnit = property.MeasureUnit;
                var oldValueString = PropertyOwnerLogger.FormatValuePart(oldPropertyValue, oldMeasureUnit, _commonModelRegistry);

                evaluatingAction();

                var newPropertyValue = property.Value?.ToProxy();
                var newValueString = PropertyOwnerLogger.FormatValuePart(newPropertyValue, oldMeasureUnit, _commonModelRegistry);

                var groupName = group.Name;

                // The static object.Equals is used, which handles either side being null. An
                // unchanged value returns without writing any record.
                if (Equals(oldPropertyValue, newPropertyValue))
                    return;

                EventKind event_id;
                string[] arguments;
                // Whether values may be shown is decided from the old value when present,
                // otherwise from the new one. For example, an old null and new 5 tests the new
                // value.
                if (PropertyOwnerLogger.CanLogPropertyValue(oldPropertyValue ?? newPropertyValue))
                {
                    event_id = EventKind.GroupPropertyValueEvaluated;
                    arguments = new[] { propertyDisplayName, propertyQualifierFormatted, groupName, oldValueString, newValueString }; 
                }
                else
                {
                    // When the value type must not be shown, the record omits both value strings
                    // and keeps only the property, qualifier and group names.
                    event_id = EventKind.GroupPropertyValueEvaluatedWithoutValues;
                    arguments = new[] { propertyDisplayName, propertyQualifierFormatted, groupName };
                }

                _logger.AddEventRecord(event_id, arguments,
                    group.ObjectId, group.TypeId, idReference);
            }
            catch (Exception exc)
            {
                // The name is read again here because the one in the try block is out of scope.
                var groupName = group.Name;
                _logger.AddErrorRecord(EventKind.GroupPropertyValueEvaluatingError,
                    new[] { propertyDisplayName, propertyQualifierFormatted, groupName, exc.Message },
                    group.ObjectId, group.TypeId, idReference);
                throw;
            }
        }


        /// <summary>
        /// Writes three records around a run: a begin event before it, then either a finished or an
        /// error record.
        /// </summary>
        public override void LogRecursivePropertiesEvaluating(Action action, IBaseGroup baseGroup)
        {
            var groupName = baseGroup.Name;
            var groupId = GetReferenceId(baseGroup);
            // The begin record is written outside the try, so if writing it fails the action never
            // runs and no error record follows.
            _logger.AddEventRecord(EventKind.RecursivePropertiesEvaluationBegin, new[] { groupName},
                baseGroup.ObjectId, baseGroup.TypeId, groupId);
            try
            {
                action();
                _logger.AddEventRecord(EventKind.RecursivePropertiesEvaluationFinished, new[] { groupName },
                baseGroup.ObjectId, baseGroup.TypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.RecursivePropertiesEvaluationError, new[] { groupName, exc.Message },
                    baseGroup.ObjectId, baseGroup.TypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// Every identifier and name is copied into locals before the delegate runs, so the records
        /// use pre-call values even if adding changes the group or formula.
        /// </summary>
        public IAppointedFormula LogAddingAppointedFormula(Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
            IFormulaTargetQualifier formulaTargetQualifier, IGroup group, IFormula formula)
        {
            var groupName = group.Name;
            var formulaTargetQualifierName = formulaTargetQualifier.DisplayName;
            var contractName = formulaTargetQualifier.Contract.Name;
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);
            var formulaName = formula.Name;

            try
            {
                // The group is passed as the formula appointer argument.
                var result = addingFunc(formulaTargetQualifier, group, formula);
                _logger.AddEventRecord(EventKind.GroupAppointedFormulaAdded,
                    new[] { groupName, formulaName, formulaTargetQualifierName, contractName },
                    groupObjectId, groupTypeId, groupId);
                return result;
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupAppointedFormulaAddingError,
                    new[] { groupName, formulaName, formulaTargetQualifierName, contractName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// Same capture-then-run flow as LogAddingAppointedFormula, without a return value.
        /// </summary>
        public void LogRemovingAppointedFormula(Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
            IFormulaTargetQualifier formulaTargetQualifier, IGroup group, IFormula formula)
        {
            var groupName = group.Name;
            var formulaTargetQualifierName = formulaTargetQualifier.DisplayName;
            var contractName = formulaTargetQualifier.Contract.Name;
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);
            var formulaName = formula.Name;

            try
            {
                removingAction(formulaTargetQualifier, group, formula);
                _logger.AddEventRecord(EventKind.GroupAppointedFormulaRemoved,
                    new[] { groupName, formulaName, formulaTargetQualifierName, contractName },
                    groupObjectId, groupTypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupAppointedFormulaRemovingError,
                    new[] { groupName, formulaName, formulaTargetQualifierName, contractName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        
        /// <summary>
        /// The target qualifier is taken from the existing appointed formula, and the delegate
        /// receives only the new formula; the old formula is read solely for its name.
        /// </summary>
        public void LogChangingAppointedFormula(Action<IAppointedFormula, IFormula> changingAction,
            IAppointedFormula appointedFormula, IGroup group, IFormula oldFormula, IFormula newFormula)
        {
            var groupName = group.Name;
            var formulaTargetQualifier = appointedFormula.FormulaTargetQualifier;
            var formulaTargetQualifierName = formulaTargetQualifier.DisplayName;
            var contractName = formulaTargetQualifier.Contract.Name;
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);
            var oldFormulaName = oldFormula.Name;
            var newFormulaName = newFormula.Name;

            try
            {
                changingAction(appointedFormula, newFormula);
                _logger.AddEventRecord(EventKind.GroupAppointedFormulaChanged,
                    new[] { groupName, formulaTargetQualifierName, contractName, oldFormulaName, newFormulaName },
                    groupObjectId, groupTypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupAppointedFormulaChangingError,
                    new[] { groupName, formulaTargetQualifierName, contractName, oldFormulaName, newFormulaName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// Either formula may be null, which appears in both records as the literal "&lt;Null&gt;".
        /// The delegate receives only the new formula.
        /// </summary>
        public void LogSettingFormulaToProperty(Action<IPropertyOwner, IContractPropertySource, IFormula> settingAction,
            IGroup group, IContractPropertySource contractPropertySource, IFormula oldFormula, IFormula newFormula)
        {
            var groupName = group.Name;
            var contractPropertyName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            var oldFormulaName = oldFormula?.Name ?? "<Null>";
            var newFormulaName = newFormula?.Name ?? "<Null>";
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);

            try
            {
                settingAction(group, contractPropertySource, newFormula);
                _logger.AddEventRecord(EventKind.GroupPropertySettingFormulaChanged,
                    new[] { groupName, contractPropertyName, contractName, oldFormulaName, newFormulaName },
                    groupObjectId, groupTypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupPropertySettingFormulaChangingError,
                    new[] { groupName, contractPropertyName, contractName, oldFormulaName, newFormulaName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// The booleans are written with bool.ToString, so they appear as "True" or "False".
        /// </summary>
        public void LogSettingUsePropertyValueForEvaluationOfProperty(Action<IPropertyOwner, IContractPropertySource, bool> settingAction,
            IGroup group, IContractPropertySource contractPropertySource, bool oldUsePropertyValue, bool newUsePropertyValue)
        {
            var groupName = group.Name;
            var contractPropertyName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            var oldValueName = oldUsePropertyValue.ToString();
            var newValueName = newUsePropertyValue.ToString();
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);

            try
            {
                settingAction(group, contractPropertySource, newUsePropertyValue);
                _logger.AddEventRecord(EventKind.GroupSettingUsePropertyValueForPropertyChanged,
                    new[] { groupName, contractPropertyName, contractName, oldValueName, newValueName },
                    groupObjectId, groupTypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddErrorRecord(EventKind.GroupSettingUsePropertyValueForPropertyChangingError,
                    new[] { groupName, contractPropertyName, contractName, oldValueName, newValueName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// Returns an existing realization for the contract without calling the delegate and
        /// without logging. A null delegate result is returned without a record, so only a new,
        /// non-null realization is logged.
        /// </summary>
        public IContractRealization LogRealizingOwnContract(Func<IPropertyOwner, IContract, IContractRealization> realizingFunc,
            IGroup group, IContract contract)
        {
            var groupName = group.Name;
            var contractName = contract.Name;
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);

            try
            {
                var contractRealization = group.GetContractRealization(contract);

                if (contractRealization != null)
                    return contractRealization;

                var result = realizingFunc(group, contract);
                if (result == null)
                    return null;

                _logger.AddEventRecord(EventKind.GroupOwnContractRealized,
                    new[] { groupName, contractName },
                    groupObjectId, groupTypeId, groupId);

                return result;
            }
            catch (Exception exc)
            {
                // The failure entry goes through AddEventRecord with the error event kind; the
                // exception is then rethrown.
                _logger.AddEventRecord(EventKind.GroupRealizedOwnContractError,
                    new[] { groupName, contractName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// A false delegate result is returned with no record. True writes the derealized event.
        /// </summary>
        public bool LogDerealizingOwnContract(Func<IPropertyOwner, IContract, bool> derealizingFunc,
            IGroup group, IContract contract)
        {
            var groupName = group.Name;
            var contractName = contract.Name;
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);

            try
            {
                var realized = derealizingFunc(group, contract);

                if (realized == false)
                    return false;

                _logger.AddEventRecord(EventKind.GroupOwnContractDerealized,
                    new[] { groupName, contractName },
                    groupObjectId, groupTypeId, groupId);
                return true;
            }
            catch (Exception exc)
            {
                // As in LogRealizingOwnContract, the failure entry is written through
                // AddEventRecord with the error kind before rethrowing.
                _logger.AddEventRecord(EventKind.GroupDerealizedOwnContractError,
                    new[] { groupName, contractName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }

        /// <summary>
        /// The records name the group, the property's display name and its contract. On failure,
        /// the error kind goes through AddEventRecord with the message appended.
        /// </summary>
        public void LogAddDynamicProperty(Action<IPropertyOwner, IContractPropertySource> addDynamicPropertyAction,
            IGroup group, IContractPropertySource contractPropertySource)
        {
            var groupName = group.Name;
            var contractPropertyName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            var groupObjectId = group.ObjectId;
            var groupTypeId = group.TypeId;
            var groupId = GetReferenceId(group);

            try
            {
                addDynamicPropertyAction(group, contractPropertySource);
                _logger.AddEventRecord(EventKind.GroupDynamicPropertyAdded,
                    new[] { groupName, contractPropertyName, contractName },
                    groupObjectId, groupTypeId, groupId);
            }
            catch (Exception exc)
            {
                _logger.AddEventRecord(EventKind.GroupDynamicPropertyAddingError,
                    new[] { groupName, contractPropertyName, contractName, exc.Message },
                    groupObjectId, groupTypeId, groupId);
                throw;
            }
        }
    }
}
