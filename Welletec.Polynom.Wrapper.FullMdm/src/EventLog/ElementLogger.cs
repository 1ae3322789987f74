/*
 * Wraps operations on catalog elements so that each one leaves a record in the event log. Every
 * public method takes the operation as a delegate, reads the names and ids it needs, runs the
 * delegate inside a try block, then writes either a success record or an error record through the
 * shared EventLogger. After an error record the original exception is always rethrown, so callers
 * still see the failure. GetReferenceId supplies the catalog reference id that goes with every
 * record, and two property-value methods pass their formatting or whole logging work to
 * PropertyOwnerLogger together with the stored concept and registry.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using IConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;



namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Holds no state of its own beyond the three injected collaborators, so one instance can serve
    /// any number of calls; the constructor does not check them for null.
    /// </summary>
    public class ElementLogger
    {
        private readonly ICommonModelRegistry _commonModelRegistry;
        private readonly EventLogger _logger;
        /// <summary>
        /// Used only when formatting contract names and property values through
        /// PropertyOwnerLogger.
        /// </summary>
        private readonly IConcept _ownConcept;

        public ElementLogger(EventLogger logger, IConcept ownConcept, ICommonModelRegistry commonModelRegistry)
        {
            // Nothing is validated here; a null logger only surfaces at the first logging call.
            _logger = logger;
            _ownConcept = ownConcept;
            _commonModelRegistry = commonModelRegistry;
        }

        public IElement LogCreating(Func<IElement> creatingFunc, IGroup group)
        {
            // The reference id comes from the target group here rather than from GetReferenceId,
            // because the element does not exist until the delegate returns. It is read before the
            // try block, so a null group throws without any error record.
            var mdmId = group.StructureItemReference.Id;
            try
            {
                // If creatingFunc returns null, reading element.Name throws inside the try, and
                // that exception is then logged as a creation error and rethrown.
                var element = creatingFunc.Invoke();
                _logger.AddEventRecord(
                    EventKind.ElementCreated,
                    new[] { element.Name },
                    element.ObjectId,
                    element.TypeId,
                    mdmId);
                return element;
            }
            catch (Exception ex)
            {
                // Object and type ids are left at their default values because no element exists
                // when creation fails; only the group's reference id identifies where the failure
                // happened.
                _logger.AddErrorRecord(
                    EventKind.ErrorCreatingElement,
                    new[] { ex.Message },
                    default, default,
                    mdmId);
                // A bare throw rethrows the same exception with its original stack trace, so the
                // logging stays invisible to the caller.
                throw;
            }
        }

        public void LogPropertyEditing<T>(Action<IElement, T, T> propertyEditingAction, IElement element, string displayPropertyName, T oldValue, T newValue)
        {
            // Name and reference id are captured before the action runs, so the record shows the
            // element as it was before the edit.
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                propertyEditingAction.Invoke(element, oldValue, newValue);
                // oldValue and newValue are formatted with ToString after the edit; a null value
                // puts a null entry into the argument array instead of text.
                _logger.AddEventRecord(
                    EventKind.PropertyEdited,
                    new[] { displayPropertyName, elementName, oldValue?.ToString(), newValue?.ToString() },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                // An exception thrown by AddEventRecord itself is also caught here and logged as
                // an editing error, even though the edit has already been applied.
                _logger.AddErrorRecord(
                    EventKind.ErrorEditingElementProperty,
                    new[] { displayPropertyName, elementName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Same flow as LogPropertyEditing, but the values are handed to the action and never
        /// written to the log, which suits properties whose contents should not appear in the
        /// record.
        /// </summary>
        public void LogPropertyEditingWithoutValues<T>(Action<IElement, T, T> propertyEditingAction, IElement element, string displayPropertyName, T oldValue, T newValue)
        {
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                propertyEditingAction.Invoke(element, oldValue, newValue);
                _logger.AddEventRecord(
                    EventKind.PropertyEditedWithoutValues,
                    new[] { displayPropertyName, elementName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorEditingElementPropertyWithoutValues,
                    new[] { displayPropertyName, elementName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// elementName and mdmId are read before deletingAction runs, so the success record is
        /// built from values taken while the element was still in place; ObjectId and TypeId,
        /// however, are read from the element after the action.
        /// </summary>
        public void LogDeleting(Action deletingAction, IElement element)
        {
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                deletingAction.Invoke();
                _logger.AddEventRecord(
                    EventKind.ElementDeleted,
                    new[] { elementName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorDeletingElement,
                    new[] { elementName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// The parent names are supplied by the caller rather than read from the element, so the
        /// record shows exactly the strings passed in, nulls included.
        /// </summary>
        public void LogMoving(Action movingAction, IElement element, string oldParentName, string newParentName)
        {
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                movingAction.Invoke();
                _logger.AddEventRecord(
                    EventKind.ElementMoved,
                    new[] { elementName, oldParentName, newParentName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorMovingElement,
                    new[] { elementName, oldParentName, newParentName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// The delegate receives the source element and must return the copy.
        /// </summary>
        public IElement LogCopying(Func<IElement, IElement> copyingFunc, IElement element)
        {
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                var copiedElement = copyingFunc.Invoke(element);
                // The success record mixes sources: object and type ids belong to the copy, while
                // mdmId was taken from the source element's catalog. A copy placed in another
                // catalog is therefore logged under the source's reference id.
                _logger.AddEventRecord(
                    EventKind.ElementCopied,
                    new[] { elementName, copiedElement.Name },
                    copiedElement.ObjectId, copiedElement.TypeId, mdmId);
                return copiedElement;
            }
            catch (Exception ex)
            {
                // On failure there is no copy, so the record carries the source element's ids.
                _logger.AddErrorRecord(
                    EventKind.ErrorCopyingElement,
                    new[] { elementName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Unlike the other methods, this one runs no try block of its own; running the action,
        /// choosing the event kind and logging the error are all left to PropertyOwnerLogger.
        /// </summary>
        public void LogPropertyValueChanging(
            Action<IPropertyValueOwner, IPropertyQualifier, Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IPropertyValueProxy, Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit> changingAction,
            IElement element,
            IPropertyQualifier propertyQualifier,
            Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IPropertyValueProxy oldValue,
            Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit oldMeasureUnit,
            Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IPropertyValueProxy newValue,
            Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit newMeasureUnit)
        {
            var elementName = element.Name;
            // The element is passed twice, once as the property value owner the action works on
            // and once as the source of the ids for the record. The four event kinds are passed in
            // this fixed order, so changing their order changes which record is written in each
            // case.
            PropertyOwnerLogger.LogPropertyValueChanging(
                changingAction, element, propertyQualifier, oldValue, oldMeasureUnit, newValue, newMeasureUnit,
                GetReferenceId(element), elementName, element,
                new[]
                {
                    EventKind.ElementPropertyValueChanged,
                    EventKind.PropertyEdited3,
                    EventKind.PropertyEdited1,
                    EventKind.PropertyEdited5
                },
                _logger, _ownConcept, true, _commonModelRegistry);
        }

        /// <summary>
        /// The document name is read before the action, so it is still available for the record
        /// even if the action alters the document.
        /// </summary>
        public void LogDocumentLinking(Action action, IElement element, IDocument document)
        {
            var elementName = element.Name;
            var documentName = document.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                action.Invoke();
                _logger.AddEventRecord(
                    EventKind.DocumentLinked,
                    new[] { elementName, documentName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorLinkingDocument,
                    new[] { elementName, documentName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Mirrors LogDocumentLinking with the unlinking event kinds; the argument array holds the
        /// element name followed by the document name.
        /// </summary>
        public void LogDocumentUnlinking(Action action, IElement element, IDocument document)
        {
            var elementName = element.Name;
            var documentName = document.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                action.Invoke();
                _logger.AddEventRecord(
                    EventKind.DocumentUnlinked,
                    new[] { elementName, documentName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorUnlinkingDocument,
                    new[] { elementName, documentName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Same shape as document linking, with the viewpoint's name captured up front instead of a
        /// document's.
        /// </summary>
        public void LogViewpointLinking(Action action, IElement element, IViewpoint viewpoint)
        {
            var elementName = element.Name;
            var viewpointName = viewpoint.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                action.Invoke();
                _logger.AddEventRecord(
                    EventKind.ViewpointLinked,
                    new[] { elementName, viewpointName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorLinkingViewpoint,
                    new[] { elementName, viewpointName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Mirrors LogViewpointLinking with the unlinking event kinds.
        /// </summary>
        public void LogViewpointUnlinking(Action action, IElement element, IViewpoint viewpoint)
        {
            var elementName = element.Name;
            var viewpointName = viewpoint.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                action.Invoke();
                _logger.AddEventRecord(
                    EventKind.ViewpointUnlinked,
                    new[] { elementName, viewpointName },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorUnlinkingViewpoint,
                    new[] { elementName, viewpointName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        public void LogPropertyValueEvaluating(Action evaluatingAction, IConceptualProperty property, IElement element)
        {
            // Contract and property display names are computed before the try block, so the catch
            // block can use them; an exception while formatting them is not logged here.
            var contractName = PropertyOwnerLogger.FormatContractPart(property.Qualifier, _ownConcept);
            var propertyName = PropertyOwnerLogger.FormatPropertyDisplayName(property.Qualifier);
            var mdmId = GetReferenceId(element);
            try
            {
                // The old value is captured as a proxy before evaluation so that it can be
                // compared with the value produced by the action.
                var oldValue = property.Value?.ToProxy();
                // The measure unit is read only once, before evaluation, and used to format both
                // the old and the new value.
                var measureUnit = property.MeasureUnit;
                var oldValueString = PropertyOwnerLogger.FormatValuePart(oldValue, measureUnit, _commonModelRegistry);
                evaluatingAction.Invoke();
                var newValue = property.Value?.ToProxy();
                var newValueString = PropertyOwnerLogger.FormatValuePart(newValue, measureUnit, _commonModelRegistry);
                var elementName = element.Name;
                // No record is written when evaluation leaves the value unchanged. Because Equals
                // is the static object.Equals, two nulls count as equal: a property that was empty
                // and stays empty produces no record.
                if (Equals(oldValue, newValue))
                    return;
                EventKind eventKind;
                string[] values;
                // Whether the values may be written is decided from the old value, or from the new
                // one when the old is null. For example, old null and new 5 gives
                // CanLogPropertyValue(5); old 3 and new 5 checks 3 only.
                if (PropertyOwnerLogger.CanLogPropertyValue(oldValue ?? newValue))
                {
                    eventKind = EventKind.ValueOfPropertyCalculated;
                    values = new[] { propertyName, contractName, elementName, oldValueString, newValueString };
                }
                else
                {
                    eventKind = EventKind.ValueOfPropertyWasCalculatedWithoutValues;
                    // In this branch the formatted value strings, already computed above, are
                    // dropped and only the names are logged.
                    values = new[] { propertyName, contractName, elementName };
                }
                _logger.AddEventRecord(eventKind, values,
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                // The name is read again here because the elementName declared in the try block is
                // out of scope in the catch.
                var elementName = element.Name;
                _logger.AddErrorRecord(
                    EventKind.ErrorCalculatingValueOfProperty,
                    new[] { propertyName, contractName, elementName, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Walks element → OwnerGroup → ParentCatalog → Reference → Id with null-conditional
        /// access, so a null at any link gives Guid.Empty rather than an exception. An element with
        /// no owner group is logged with Guid.Empty.
        /// </summary>
        private Guid GetReferenceId(IElement element)
        {
            var id = element.OwnerGroup?.ParentCatalog?.Reference?.Id;
            // id is a nullable Guid at this point; the cast unwraps it once it is known to be
            // non-null.
            return id != null ? (Guid)id : Guid.Empty;
        }

        /// <summary>
        /// The logged location is the string argument, not the value of the returned attribute, so
        /// the record shows what the caller asked to add.
        /// </summary>
        public IStringAttribute LogAddingExtraLocation(
            Func<IStringAttribute> addingExtraLocationFunc,
            IElement element, string extraLocation)
        {
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                // The attribute created by the delegate is returned unchanged; a null result is
                // still logged as success.
                var stringAttribute = addingExtraLocationFunc.Invoke();
                _logger.AddEventRecord(
                    EventKind.ExtraLocationAdded,
                    new[] { elementName, extraLocation },
                    element.ObjectId, element.TypeId, mdmId);
                return stringAttribute;
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorAddingExtraLocation,
                    new[] { elementName, extraLocation, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Here the location comes from the attribute's Value, which is read after the removal
        /// action for the success record and again in the catch block.
        /// </summary>
        public void LogRemovingExtraLocation(
            Action removingExtraLocationAction,
            IElement element, IStringAttribute extraLocation)
        {
            var elementName = element.Name;
            var mdmId = GetReferenceId(element);
            try
            {
                removingExtraLocationAction.Invoke();
                _logger.AddEventRecord(
                    EventKind.ExtraLocationRemoved,
                    new[] { elementName, extraLocation.Value },
                    element.ObjectId, element.TypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorRemovingExtraLocation,
                    new[] { elementName, extraLocation.Value, ex.Message },
                    element.ObjectId, element.TypeId, mdmId);
                throw;
            }
        }

        public void LogSettingFormulaToProperty(
            Action<IPropertyOwner, IContractPropertySource, IFormula>
                settingAction,
            IElement element,
            IContractPropertySource contractPropertySource, IFormula oldFormula, IFormula newFormula)
        {
            var elementName = element.Name;
            // All record fields are captured before the action, and the catch block reuses them
            // instead of reading the element or the contract again.
            var propertyName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            // A missing formula is written as the literal text "<Null>", so the record can tell
            // "no formula" apart from a formula whose name is empty.
            var oldFormulaName = oldFormula?.Name ?? "<Null>";
            var newFormulaName = newFormula?.Name ?? "<Null>";
            var elementObjectId = element.ObjectId;
            var elementTypeId = element.TypeId;
            var mdmId = GetReferenceId(element);
            try
            {
                // Only the new formula is passed to the action; the old formula is used for the
                // log text alone.
                settingAction.Invoke(element, contractPropertySource, newFormula);
                _logger.AddEventRecord(
                    EventKind.FormulaSetToProperty,
                    new[]
                    {
                        elementName,
                        propertyName,
                        contractName,
                        oldFormulaName,
                        newFormulaName
                    },
                    elementObjectId, elementTypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorSettingFormulaToProperty,
                    new[]
                    {
                        elementName,
                        propertyName,
                        contractName,
                        oldFormulaName,
                        newFormulaName,
                        ex.Message
                    },
                    elementObjectId, elementTypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Follows the same pattern as LogSettingFormulaToProperty, using a boolean flag instead of
        /// a formula.
        /// </summary>
        public void LogSettingUsePropertyValueForEvaluationOfProperty(
            Action<IPropertyOwner, IContractPropertySource, bool>
                settingAction,
            IElement element,
            IContractPropertySource contractPropertySource, bool oldUsePropertyValue, bool newUsePropertyValue)
        {

            var elementName = element.Name;
            var propertyName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            var elementObjectId = element.ObjectId;
            var elementTypeId = element.TypeId;
            var mdmId = GetReferenceId(element);
            // bool.ToString gives "True" or "False", and these strings go into both the success
            // and the error record.
            var oldUsePropertyValueString = oldUsePropertyValue.ToString();
            var newUsePropertyValueString = newUsePropertyValue.ToString();
            try
            {
                settingAction.Invoke(element, contractPropertySource, newUsePropertyValue);
                _logger.AddEventRecord(
                    EventKind.UsePropertyValueForEvaluationOfPropertySetTo,
                    new[]
                    {
                        elementName,
                        propertyName,
                        contractName,
                        oldUsePropertyValueString,
                        newUsePropertyValueString
                    },
                    elementObjectId, elementTypeId, mdmId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.ErrorSettingUsePropertyValueForEvaluationOfPropertyTo,
                    new[]
                    {
                        elementName,
                        propertyName,
                        contractName,
                        oldUsePropertyValueString,
                        newUsePropertyValueString,
                        ex.Message
                    },
                    elementObjectId, elementTypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// Returns the element's existing realization of the contract when there is one; otherwise
        /// asks the delegate to create one and logs that.
        /// </summary>
        public IContractRealization LogRealizingOwnContract(
            Func<IPropertyOwner, IContract, IContractRealization> realizingFunc, IElement element, IContract contract)
        {
            var elementName = element.Name;
            var contractName = contract.Name;
            var elementObjectId = element.ObjectId;
            var elementTypeId = element.TypeId;
            var mdmId = GetReferenceId(element);
            try
            {
                // When a realization already exists, it is returned before realizingFunc runs, and
                // no record is written, so repeated calls are quiet.
                var contractRealization = element.GetActualContractRealization(contract);
                if (contractRealization != null)
                    return contractRealization;
                contractRealization = realizingFunc.Invoke(element, contract);
                // A null from the delegate means nothing was realized, so null is returned and no
                // record is written.
                if (contractRealization == null)
                    return null;
                _logger.AddEventRecord(
                    EventKind.ContractRealized,
                    new[] { elementName, contractName },
                    elementObjectId, elementTypeId, mdmId);
                return contractRealization;
            }
            catch (Exception ex)
            {
                // The failure record is passed through AddEventRecord with the error event kind,
                // and the exception is then rethrown.
                _logger.AddEventRecord(
                    EventKind.ErrorRealizingOwnContract,
                    new[] { elementName, contractName, ex.Message }, 
                    elementObjectId, elementTypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// The boolean from the delegate is passed straight back to the caller; only true produces
        /// a record.
        /// </summary>
        public bool LogDerealizingOwnContract(
            Func<IPropertyOwner, IContract, bool> derealizingFunc,
            IElement element, IContract contract)
        {
            var elementName = element.Name;
            var contractName = contract.Name;
            var elementObjectId = element.ObjectId;
            var elementTypeId = element.TypeId;
            var mdmId = GetReferenceId(element);
            try
            {
                var result = derealizingFunc.Invoke(element, contract);
                // false means nothing was derealized, so no record is written.
                if (!result)
                    return false;
                _logger.AddEventRecord(
                    EventKind.ContractDerealized,
                    new[] { elementName, contractName },
                    elementObjectId, elementTypeId, mdmId);
                return true;
            }
            catch (Exception ex)
            {
                // As in LogRealizingOwnContract, the failure is passed through AddEventRecord with
                // the error kind before the exception is rethrown.
                _logger.AddEventRecord(
                    EventKind.ErrorDerealizingOwnContract,
                    new[] { elementName, contractName, ex.Message },
                    elementObjectId, elementTypeId, mdmId);
                throw;
            }
        }

        /// <summary>
        /// The property name and contract name are taken from the property source before the action
        /// runs, so the record uses the names the source had at call time.
        /// </summary>
        public void LogAddDynamicProperty(
            Action<IPropertyOwner, IContractPropertySource>
                addDynamicPropertyAction,
            IElement element,
            IContractPropertySource contractPropertySource)
        {
            var elementName = element.Name;
            var propertyName = contractPropertySource.DisplayName;
            var contractName = contractPropertySource.Contract.Name;
            var elementObjectId = element.ObjectId;
            var elementTypeId = element.TypeId;
            var mdmId = GetReferenceId(element);
            try
            {
                // The element is passed to the action as its property owner along with the source
                // that defines the new property.
                addDynamicPropertyAction.Invoke(element, contractPropertySource);
                _logger.AddEventRecord(
                    EventKind.DynamicPropertyAdded,
                    new[]
                    {
                        elementName,
                        propertyName,
                        contractName
                    },
                    elementObjectId, elementTypeId, mdmId);
            }
            catch (Exception ex)
            {
                // The error record repeats the success fields and adds the exception message.
                _logger.AddEventRecord(
                    EventKind.ErrorAddingDynamicProperty,
                    new[]
                    {
                        elementName,
                        propertyName,
                        contractName,
                        ex.Message
                    },
                    elementObjectId, elementTypeId, mdmId);
                throw;
            }
        }
    }
}
