/*
 * Runs operations on files through caller-supplied delegates and records each outcome in the
 * shared EventLogger: a success event after the delegate returns, or an entry with an error event
 * kind followed by a rethrow when it fails. Entries carry the file's ObjectId and TypeId and a
 * reference id from GetReferenceId. Most methods read names and the reference id before running
 * the delegate, so an entry describes the file as it was beforehand. Property value changes are
 * handed to PropertyOwnerLogger together with this instance's logger, concept and registry.
 */
using System;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class FileLogger
    {
        /// <summary>
        /// Passed to PropertyOwnerLogger so it can format property values and measure units.
        /// </summary>
        private readonly ICommonModelRegistry _commonModelRegistry;
        private readonly EventLogger _logger;
        /// <summary>
        /// Used to format the contract part of property messages and passed to PropertyOwnerLogger.
        /// </summary>
        private readonly IConcept _ownConcept;

        /// <summary>
        /// Stores the collaborators as given; no argument is checked for null here.
        /// </summary>
        public FileLogger(EventLogger logger, IConcept ownConcept, ICommonModelRegistry commonModelRegistry)
        {
            _logger = logger;
            _ownConcept = ownConcept;
            _commonModelRegistry = commonModelRegistry;
        }

        /// <summary>
        /// The file exists only once creatingFunc returns, so the success entry takes its ids from
        /// the returned file. On failure there is no file, so object and type id are 0 and the only
        /// argument is the exception message. A null reference gives Guid.Empty.
        /// </summary>
        public IFile LogCreating(Func<IFile> creatingFunc, IReference reference = null)
        {
            try
            {
                IFile file = creatingFunc.Invoke();
                _logger.AddEventRecord(EventKind.EvCreatingFile, new[] {file.Name}, file.ObjectId, file.TypeId,
                    reference?.Id ?? Guid.Empty);
                return file;
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.ErrorEvCreatingFile, new[] {e.Message}, 0, 0, reference?.Id ?? Guid.Empty);
                // A bare throw rethrows the original exception with its stack trace, so logging
                // never hides the failure from the caller.
                throw;
            }
        }

        /// <summary>
        /// The name is read before the action runs. If the edited property is the file name, the
        /// entry still shows the name from before the change. A null old or new value becomes a
        /// null entry in the arguments through ?.ToString().
        /// </summary>
        public void LogPropertyEditing<T>(Action<IFile, T, T> propertyEditingAction, IFile file, string displayPropertyName, T oldValue, T newValue)
        {
            string name = file.Name;
            Guid refId = GetReferenceId(file);
                
            try
            {
                propertyEditingAction.Invoke(file, oldValue, newValue);
                _logger.AddEventRecord(EventKind.EvPropertyEditing, new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString() }, file.ObjectId, file.TypeId, refId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.ErrorEvPropertyEditing, new[] { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString(), e.Message }, file.ObjectId, file.TypeId, refId);
                throw;
            }
        }

        /// <summary>
        /// Both values still go to the delegate, but the entry holds only the property display name
        /// and the file name, never the values.
        /// </summary>
        public void LogPropertyEditingWithoutValues<T>(Action<IFile, T, T> propertyEditingAction, IFile file, string displayPropertyName, T oldValue, T newValue)
        {
            string name = file.Name;
            Guid refId = GetReferenceId(file);

            try
            {
                propertyEditingAction.Invoke(file, oldValue, newValue);
                _logger.AddEventRecord(EventKind.EvPropertyEditingWithoutValues, new[] { displayPropertyName, name }, file.ObjectId, file.TypeId, refId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.ErrorEvPropertyEditingWithoutValues, new[] { displayPropertyName, name, e.Message }, file.ObjectId, file.TypeId, refId);
                throw;
            }
        }

        /// <summary>
        /// The name and reference id are captured before the deletion runs. ObjectId and TypeId are
        /// read from the file afterwards, in both the success and the failure branch.
        /// </summary>
        public void LogDeleting(Action deletingAction, IFile file)
        {
            string name = file.Name;
            Guid refId = GetReferenceId(file);

            try
            {
                deletingAction.Invoke();
                _logger.AddEventRecord(EventKind.EvDeletingFile, new[] { name }, file.ObjectId, file.TypeId, refId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.ErrorEvDeletingFile, new[] { name, e.Message }, file.ObjectId, file.TypeId, refId);
                throw;
            }
        }

        /// <summary>
        /// The file is passed both as the property owner and as the object the entry is about. The
        /// four event kinds are given in the order success, error, value unchanged, value not
        /// defined.
        /// </summary>
        public void LogPropertyValueChanging(Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction, IFile file, IPropertyQualifier propertyQualifier,
            IPropertyValueProxy oldValue, IMeasureUnit oldMeasureUnit, IPropertyValueProxy newValue, IMeasureUnit newMeasureUnit)
        {
            string name = file.Name;
            PropertyOwnerLogger.LogPropertyValueChanging(changingAction, file, propertyQualifier, oldValue, oldMeasureUnit, newValue, newMeasureUnit, GetReferenceId(file), name,
                file, new[] { EventKind.EvSettingPropertyValue, EventKind.ErrorEvSettingPropertyValue , EventKind.EvPropertyValueHasNotChanged, EventKind.MsgValueNotDefined}, _logger, _ownConcept, true, _commonModelRegistry);
        }

        public void LogPropertyValueEvaluating(Action evaluatingAction, IConceptualProperty property, IFile file)
        {
            // These strings are built outside the try so the catch block can use them. An
            // exception thrown while formatting them is not logged here.
            string contractPart = PropertyOwnerLogger.FormatContractPart(property.Qualifier, _ownConcept);
            string propDisplayName = PropertyOwnerLogger.FormatPropertyDisplayName(property.Qualifier);
            Guid refId = GetReferenceId(file);

            try
            {
                // The old value is taken as a proxy before evaluation and the new one after it.
                // The measure unit is read once, before evaluation, and is used to format both
                // values.
                var oldPropValue = property.Value?.ToProxy();
                var measureUnit = property.MeasureUnit;
                string oldValuePart = PropertyOwnerLogger.FormatValuePart(oldPropValue, measureUnit, _commonModelRegistry);

                evaluatingAction.Invoke();

                var newPropValue = property.Value?.ToProxy();
                string newValuePart = PropertyOwnerLogger.FormatValuePart(newPropValue, measureUnit, _commonModelRegistry);

                string name = file.Name;

                // No entry is written when the value did not change, and that includes both being
                // null. Both value parts have already been formatted by this point.
                if (Equals(oldPropValue, newPropValue))
                    return;

                EventKind messageType;
                string[] messageArguments;

                // The check uses the old value, or the new one when the old is null. It decides
                // whether the values appear in the message. For example, null to 5 tests 5.
                if (PropertyOwnerLogger.CanLogPropertyValue(oldPropValue ?? newPropValue))
                {
                    messageType = EventKind.EvPropertyEvaluating;
                    messageArguments = new[] { propDisplayName, contractPart, name, oldValuePart, newValuePart };
                }
                else
                {
                    messageType = EventKind.EvPropertyEvaluatingWithoutValues;
                    messageArguments = new[] { propDisplayName, contractPart, name };
                }

                _logger.AddEventRecord(messageType, messageArguments, file.ObjectId, file.TypeId, refId);
            }
            catch (Exception e)
            {
                // The name is read again because the local from the try block is not in scope
                // here.
                string name = file.Name;
                _logger.AddErrorRecord(EventKind.ErrorEvPropertyEvaluating, new[] { propDisplayName, contractPart, name, e.Message }, file.ObjectId, file.TypeId, refId);
                throw;
            }
        }

        /// <summary>
        /// Only a file whose FilesOwner is an IDocument gets a reference id, taken from the
        /// document's group, then its parent catalog, then that catalog's reference. Any other
        /// owner, or a null owner, makes the cast yield null and the result Guid.Empty.
        /// </summary>
        private Guid GetReferenceId(IFile file)
        {
            var document = file.FilesOwner as IDocument;
            if (document != null)
                return document.OwnerGroup.ParentCatalog.Reference.Id;

            return Guid.Empty;
        }

        /// <summary>
        /// Only the new formula goes to the delegate; the old one is used only for the entry. A
        /// null formula is logged as the text &lt;Null&gt;.
        /// </summary>
        public void LogSettingFormulaToProperty(Action<IPropertyOwner, IContractPropertySource, IFormula> settingAction, IFile file,
            IContractPropertySource contractPropertySource, IFormula oldFormula, IFormula newFormula)
        {
            string name = file.Name;
            string propertyName = contractPropertySource.DisplayName;
            string contractName = contractPropertySource.Contract.Name;
            string oldFormulaName = oldFormula?.Name ?? @"<Null>";
            string newFormulaName = newFormula?.Name ?? @"<Null>";
            // The ids are captured up front, so both the success and the error entry use the
            // values from before the change.
            int objectId = file.ObjectId;
            short typeId = file.TypeId;
            Guid refId = GetReferenceId(file);
            
            try
            {
                settingAction.Invoke(file, contractPropertySource, newFormula);
                _logger.AddEventRecord(EventKind.EvSettingFormulaToProperty, new[] { name, propertyName, contractName, oldFormulaName, newFormulaName }, objectId, typeId, refId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.ErrorEvSettingFormulaToProperty, new[] { name, propertyName, contractName, oldFormulaName, newFormulaName, e.Message }, objectId, typeId, refId);
                throw;
            }
        }

        /// <summary>
        /// The flags are turned into text with bool.ToString before the call, giving True or False
        /// in both entries.
        /// </summary>
        public void LogSettingUsePropertyValueForEvaluationOfProperty(Action<IPropertyOwner, IContractPropertySource, bool> settingAction,
            IFile file, IContractPropertySource contractPropertySource, bool oldUsePropertyValue, bool newUsePropertyValue)
        {
            string name = file.Name;
            string propertyName = contractPropertySource.DisplayName;
            string contractName = contractPropertySource.Contract.Name;
            string oldVal = oldUsePropertyValue.ToString();
            string newVal = newUsePropertyValue.ToString();
            int objectId = file.ObjectId;
            short typeId = file.TypeId;
            Guid refId = GetReferenceId(file);
            
            try
            {
                settingAction.Invoke(file, contractPropertySource, newUsePropertyValue);
                _logger.AddEventRecord(EventKind.EvSettingUsePropertyValueForEvaluationOfProperty, new[] { name, propertyName, contractName, oldVal, newVal }, objectId, typeId, refId);
            }
            catch (Exception e)
            {
                _logger.AddErrorRecord(EventKind.ErrorEvSettingUsePropertyValueForEvaluationOfProperty, new[] { name, propertyName, contractName, oldVal, newVal, e.Message }, objectId, typeId, refId);
                throw;
            }
        }

        /// <summary>
        /// If the file already realizes the contract, the existing realization is returned without
        /// calling realizingFunc and without an entry. A null result is also returned without an
        /// entry. Only a newly created realization is logged.
        /// </summary>
        public IContractRealization LogRealizingOwnContract(Func<IPropertyOwner, IContract, IContractRealization> realizingFunc, IFile file, IContract contract)
        {
            string name = file.Name;
            string contractName = contract.Name;
            int objectId = file.ObjectId;
            short typeId = file.TypeId;
            Guid refId = GetReferenceId(file);
            
            try
            {
                // This lookup sits inside the try, so an exception here is logged under the
                // realizing error kind and then rethrown.
                var existingContractRealization = file.GetContractRealization(contract);
                if (existingContractRealization != null)
                    return existingContractRealization;
                
                var contractRealization = realizingFunc.Invoke(file, contract);
                if (contractRealization == null)
                    return null;
                
                _logger.AddEventRecord(EventKind.EvRealizingOwnContract, new[] { name, contractName }, objectId, typeId, refId);
                return contractRealization;
            }
            catch (Exception e)
            {
                _logger.AddEventRecord(EventKind.ErrorEvRealizingOwnContract, new[] { name, contractName, e.Message }, objectId, typeId, refId);
                throw;
            }
        }

        /// <summary>
        /// A false result from derealizingFunc is passed straight back with nothing logged. Only a
        /// successful derealization produces a success entry.
        /// </summary>
        public bool LogDerealizingOwnContract(Func<IPropertyOwner, IContract, bool> derealizingFunc, IFile file, IContract contract)
        {
            string name = file.Name;
            string contractName = contract.Name;
            int objectId = file.ObjectId;
            short typeId = file.TypeId;
            Guid refId = GetReferenceId(file);
            
            try
            {
                if (!derealizingFunc.Invoke(file, contract))
                    return false;
                
                _logger.AddEventRecord(EventKind.EvDerealizingOwnContract, new[] { name, contractName }, objectId, typeId, refId);
                return true;
            }
            catch (Exception e)
            {
                _logger.AddEventRecord(EventKind.ErrorEvDerealizingOwnContract, new[] { name, contractName, e.Message }, objectId, typeId, refId);
                throw;
            }
        }

        /// <summary>
        /// The property and contract names are read from the source before the action runs. They
        /// appear in both the success and the failure entry together with the file name.
        /// </summary>
        public void LogAddDynamicProperty(Action<IPropertyOwner, IContractPropertySource> addDynamicPropertyAction, IFile file, 
            IContractPropertySource contractPropertySource)
        {
            string name = file.Name;
            string propertyName = contractPropertySource.DisplayName;
            string contractName = contractPropertySource.Contract.Name;
            int objectId = file.ObjectId;
            short typeId = file.TypeId;
            Guid refId = GetReferenceId(file);
            
            try
            {
                addDynamicPropertyAction.Invoke(file, contractPropertySource);
                _logger.AddEventRecord(EventKind.EvAddDynamicProperty, new[] { name, propertyName, contractName }, objectId, typeId, refId);
            }
            catch (Exception e)
            {
                _logger.AddEventRecord(EventKind.ErrorEvAddDynamicProperty, new[] { name, propertyName, contractName, e.Message }, objectId, typeId, refId);
                throw;
            }
        }
    }
}
