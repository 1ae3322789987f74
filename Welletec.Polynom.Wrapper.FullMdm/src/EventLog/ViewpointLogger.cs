/*
 * Runs viewpoint operations that callers pass in as delegates and records each one in the shared
 * EventLogger. Every public method follows the same path: it reads the viewpoint name and the
 * catalog reference id, runs the operation, then writes a success record carrying the viewpoint's
 * object id and type id. If the operation throws, the method writes an error record with the
 * exception message and rethrows, so callers still see the failure. Changes to property values are
 * handed to PropertyOwnerLogger together with this class's concept and model registry. The three
 * fields are set only in the constructor, so one instance can be reused for any number of calls.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

#nullable enable

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class ViewpointLogger
{
    /// <summary>
    /// Passed to PropertyOwnerLogger to turn a value and its measure unit into the text shown in
    /// records.
    /// </summary>
    private readonly ICommonModelRegistry _commonModelRegistry;
    private readonly EventLogger _logger;
    /// <summary>
    /// Passed to PropertyOwnerLogger when it formats the contract part of a property qualifier.
    /// </summary>
    private readonly IConcept _ownConcept;

    public ViewpointLogger(EventLogger logger, IConcept ownConcept, ICommonModelRegistry commonModelRegistry)
    {
        _logger = logger;
        _ownConcept = ownConcept;
        _commonModelRegistry = commonModelRegistry;
    }

    /// <summary>
    /// The record is tied to the supplied reference, because the viewpoint does not exist yet and
    /// GetReferenceId cannot be used.
    /// </summary>
    public IViewpoint LogCreating(Func<IViewpoint> creatingFunc, IReference reference)
    {
        // This is read before the try, so a failure here propagates without writing an error
        // record.
        var referenceId = reference.Id;

        try
        {
            var viewpoint = creatingFunc();

            _logger.AddEventRecord(EventKind.ViewpointCreated, [viewpoint.Name], viewpoint.ObjectId, viewpoint.TypeId, referenceId);

            return viewpoint;
        }
        catch (Exception exception)
        {
            // The object id and type id are written as 0 because creation failed and there is no
            // viewpoint to take them from.
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileViewpointCreation, [exception.Message],
                0, 0, referenceId);

            throw;
        }
    }

    /// <summary>
    /// The action receives both the old and the new value, and both appear in the record through
    /// ToString; a null value becomes a null argument.
    /// </summary>
    public void LogPropertyEditing<T>(Action<IViewpoint, T?, T?> propertyEditingAction, IViewpoint viewpoint,
        string displayPropertyName, T? oldValue, T? newValue)
    {
        // The name is read before the action runs, so a rename made by this edit does not change
        // the name shown in either record.
        var viewpointName = viewpoint.Name;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            propertyEditingAction(viewpoint, oldValue, newValue);

            _logger.AddEventRecord(EventKind.PropertyEditedFromTo,
                [displayPropertyName, viewpointName, oldValue?.ToString(), newValue?.ToString()],
                viewpoint.ObjectId, viewpoint.TypeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddErrorRecord(EventKind.PropertyEditingFromToError,
                [displayPropertyName, viewpointName, oldValue?.ToString(), newValue?.ToString(), exception.Message],
                viewpoint.ObjectId, viewpoint.TypeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// Only the name is read before deletion; the object id and type id are read from the viewpoint
    /// after deletingAction has run.
    /// </summary>
    public void LogDeleting(Action deletingAction, IViewpoint viewpoint)
    {
        var viewpointName = viewpoint.Name;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            deletingAction();

            _logger.AddEventRecord(EventKind.ViewpointDeleted, [viewpointName],
                viewpoint.ObjectId, viewpoint.TypeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileViewpointDeletion,
                [viewpointName, exception.Message], viewpoint.ObjectId, viewpoint.TypeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// The parent names are supplied by the caller and are only copied into the record; this method
    /// does not check them.
    /// </summary>
    public void LogMoving(Action movingAction, IViewpoint viewpoint, string oldParentName, string newParentName)
    {
        var viewpointName = viewpoint.Name;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            movingAction();

            _logger.AddEventRecord(EventKind.ViewpointMoved, [viewpointName, oldParentName, newParentName],
                viewpoint.ObjectId, viewpoint.TypeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddErrorRecord(EventKind.ViewpointMovingError,
                [viewpointName, oldParentName, newParentName, exception.Message], viewpoint.ObjectId, viewpoint.TypeId,
                referenceId);

            throw;
        }
    }

    /// <summary>
    /// The success record carries the copy's object id and type id, but the reference id of the
    /// source, which is computed before the copy exists.
    /// </summary>
    public IViewpoint LogCopying(Func<IViewpoint, IViewpoint> copyingFunc, IViewpoint viewpoint)
    {
        var viewpointName = viewpoint.Name;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            var newViewpoint = copyingFunc(viewpoint);

            _logger.AddEventRecord(EventKind.ViewpointCopied, [viewpointName, newViewpoint.Name],
                newViewpoint.ObjectId, newViewpoint.TypeId, referenceId);

            return newViewpoint;
        }
        catch (Exception exception)
        {
            // On failure there is no copy, so the error record points at the source viewpoint.
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileCopyingViewpoint, [viewpointName, exception.Message],
                viewpoint.ObjectId, viewpoint.TypeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// This method only collects viewpoint details and the four event kinds that
    /// PropertyOwnerLogger may use, then delegates to it. That call does both the running of the
    /// action and the logging.
    /// </summary>
    public void LogPropertyValueChanging(
        Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy?, IMeasureUnit?> changingAction,
        IViewpoint viewpoint, IPropertyQualifier propertyQualifier, IPropertyValueProxy? oldValue,
        IMeasureUnit? oldMeasureUnit, IPropertyValueProxy? newValue, IMeasureUnit? newMeasureUnit)
    {
        var viewpointName = viewpoint.Name;

        PropertyOwnerLogger.LogPropertyValueChanging(changingAction, viewpoint, propertyQualifier, oldValue,
            oldMeasureUnit, newValue, newMeasureUnit, GetReferenceId(viewpoint), viewpointName, viewpoint,
            [
                EventKind.PropertyFormulaIsNotNullCleaned,
                EventKind.PropertyFormatChanged,
                EventKind.PropertyValueChanged,
                EventKind.PropertyValueByImportChanged
            ], _logger, _ownConcept, true, _commonModelRegistry);
    }

    /// <summary>
    /// The evaluation action takes no arguments, so the change is detected by reading
    /// property.Value before and after it runs.
    /// </summary>
    public void LogPropertyValueEvaluating(Action evaluatingAction, IConceptualProperty property, IViewpoint viewpoint)
    {
        // The qualifier and display names are formatted before the try, so a failure while
        // formatting them is not logged.
        var qualifierName = PropertyOwnerLogger.FormatContractPart(property.Qualifier, _ownConcept);
        var propertyName = PropertyOwnerLogger.FormatPropertyDisplayName(property.Qualifier);
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            // The old value and its text are taken before evaluatingAction runs, which is why they
            // sit inside the try. An exception thrown while formatting is therefore also logged as
            // a recalculation error.
            var oldValue = property.Value?.ToProxy();
            // The same measure unit is used to format both values, so a unit changed by the
            // evaluation is not shown.
            var measureUnit = property.MeasureUnit;
            var oldValuePresentation = PropertyOwnerLogger.FormatValuePart(oldValue, measureUnit, _commonModelRegistry);

            evaluatingAction();

            var newValue = property.Value?.ToProxy();
            var newValuePresentation = PropertyOwnerLogger.FormatValuePart(newValue, measureUnit, _commonModelRegistry);
            var viewpointName = viewpoint.Name;

            // If the recalculation leaves the value unchanged, nothing is logged; this also covers
            // a value that is null both before and after.
            if (Equals(oldValue, newValue))
            {
                return;
            }

            EventKind logMessage;
            string[] arguments;

            // The old value decides which record form is used, and the new value only when the old
            // one is null. Values that CanLogPropertyValue rejects get the shorter record, which
            // has no values in it.
            if (PropertyOwnerLogger.CanLogPropertyValue(oldValue ?? newValue))
            {
                logMessage = EventKind.PropertyValueRecalculatedFromTo;
                arguments = [propertyName, qualifierName, viewpointName, oldValuePresentation, newValuePresentation];
            }
            else
            {
                logMessage = EventKind.PropertyValueRecalculatedFromTo2;
                arguments = [propertyName, qualifierName, viewpointName];
            }

            _logger.AddEventRecord(logMessage, arguments, viewpoint.ObjectId, viewpoint.TypeId, referenceId);
        }
        catch (Exception exception)
        {
            // The name is read again here because the copy from the try block is not in scope in
            // the catch.
            var viewpointName = viewpoint.Name;

            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileRecalculatingPropertyValue,
                [propertyName, qualifierName, viewpointName, exception.Message], viewpoint.ObjectId, viewpoint.TypeId,
                referenceId);

            throw;
        }
    }

    /// <summary>
    /// Every record is keyed to the reference of the catalog that owns the viewpoint's group. This
    /// walk runs before each try, so a broken chain throws before any record is written.
    /// </summary>
    private Guid GetReferenceId(IViewpoint viewpoint)
    {
        return viewpoint.OwnerGroup.ParentCatalog.Reference.Id;
    }

    public void LogSettingFormulaToProperty(Action<IPropertyOwner, IContractPropertySource, IFormula?> settingAction,
        IViewpoint viewpoint, IContractPropertySource contractPropertySource, IFormula? oldFormula,
        IFormula? newFormula)
    {
        var viewpointName = viewpoint.Name;
        var propertyName = contractPropertySource.DisplayName;
        var contractName = contractPropertySource.Contract.Name;
        // A null formula, or a formula with a null name, is shown as the literal "<Null>" in both
        // records.
        var oldFormulaNameOrNull = oldFormula?.Name ?? "<Null>";
        var newFormulaNameOrNull = newFormula?.Name ?? "<Null>";
        // The ids and names are captured before the action, so the success record and the error
        // record carry the same arguments.
        var objectId = viewpoint.ObjectId;
        var typeId = viewpoint.TypeId;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            settingAction(viewpoint, contractPropertySource, newFormula);

            _logger.AddEventRecord(EventKind.ViewpointFormulaToPropertySet,
                [viewpointName, propertyName, contractName, oldFormulaNameOrNull, newFormulaNameOrNull], objectId,
                typeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileSettingFormulaToProperty,
                [viewpointName, propertyName, contractName, oldFormulaNameOrNull, newFormulaNameOrNull,
                    exception.Message], objectId, typeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// Only the new flag is passed to settingAction. The old flag is used only as the "from" text
    /// in the records.
    /// </summary>
    public void LogSettingUsePropertyValueForEvaluationOfProperty(Action<IPropertyOwner, IContractPropertySource, bool> settingAction, IViewpoint viewpoint, IContractPropertySource contractPropertySource, bool oldUsePropertyValue, bool newUseFormulaValue)
    {
        var viewpointName = viewpoint.Name;
        var propertyName = contractPropertySource.DisplayName;
        var contractName = contractPropertySource.Contract.Name;
        // Booleans are stored as their ToString text, "True" or "False".
        var oldUsePropertyValueString = oldUsePropertyValue.ToString();
        var newUseFormulaValueString = newUseFormulaValue.ToString();
        var objectId = viewpoint.ObjectId;
        var typeId = viewpoint.TypeId;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            settingAction(viewpoint, contractPropertySource, newUseFormulaValue);

            _logger.AddEventRecord(EventKind.ViewpointSetValueOfPropertyUseForEvaluationOfProperty,
                [viewpointName, propertyName, contractName, oldUsePropertyValueString, newUseFormulaValueString],
                objectId, typeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddErrorRecord(EventKind.ErrorOccurredWhileSetValueOfPropertyUseForEvaluationOfProperty,
                [viewpointName, propertyName, contractName, oldUsePropertyValueString, newUseFormulaValueString,
                    exception.Message], objectId, typeId, referenceId);

            throw;
        }
    }

    public IContractRealization? LogRealizingOwnContract(
        Func<IPropertyOwner, IContract, IContractRealization?> realizingFunc, IViewpoint viewpoint,
        IContract contract)
    {
        var viewpointName = viewpoint.Name;
        var contractName = contract.Name;
        var objectId = viewpoint.ObjectId;
        var typeId = viewpoint.TypeId;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            // If the viewpoint already realizes the contract, that realization is returned without
            // calling realizingFunc and without writing a record.
            var existingOwnContractRealization = viewpoint.GetContractRealization(contract);

            if (existingOwnContractRealization is not null)
            {
                return existingOwnContractRealization;
            }

            var ownContractRealization = realizingFunc(viewpoint, contract);

            // A null result from realizingFunc is passed back to the caller without writing a
            // record.
            if (ownContractRealization == null)
            {
                return null;
            }

            _logger.AddEventRecord(EventKind.ViewpointRealizingOwnContract, [viewpointName, contractName], objectId,
                typeId, referenceId);

            return ownContractRealization;
        }
        catch (Exception exception)
        {
            _logger.AddEventRecord(EventKind.ErrorOccurredWhileRealizingOwnContract,
                [viewpointName, contractName, exception.Message], objectId, typeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// A false result from derealizingFunc means nothing changed, so no record is written and false
    /// is returned.
    /// </summary>
    public bool LogDerealizingOwnContract(Func<IPropertyOwner, IContract, bool> derealizingFunc, IViewpoint viewpoint,
        IContract contract)
    {
        var viewpointName = viewpoint.Name;
        var contractName = contract.Name;
        var objectId = viewpoint.ObjectId;
        var typeId = viewpoint.TypeId;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            var successful = derealizingFunc(viewpoint, contract);

            if (!successful)
            {
                return false;
            }

            _logger.AddEventRecord(EventKind.ViewpointDerealizingOwnContract, [viewpointName, contractName], objectId,
                typeId, referenceId);

            return true;
        }
        catch (Exception exception)
        {
            _logger.AddEventRecord(EventKind.ErrorOccurredWhileDerealizingOwnContract,
                [viewpointName, contractName, exception.Message], objectId, typeId, referenceId);

            throw;
        }
    }

    /// <summary>
    /// The names are taken from the contract property source before the action runs, so the record
    /// describes the property as it was requested.
    /// </summary>
    public void LogAddDynamicProperty(Action<IPropertyOwner, IContractPropertySource> addDynamicPropertyAction, IViewpoint viewpoint, IContractPropertySource contractPropertySource)
    {
        var viewpointName = viewpoint.Name;
        var propertyName = contractPropertySource.DisplayName;
        var contractName = contractPropertySource.Contract.Name;
        var objectId = viewpoint.ObjectId;
        var typeId = viewpoint.TypeId;
        var referenceId = GetReferenceId(viewpoint);

        try
        {
            addDynamicPropertyAction(viewpoint, contractPropertySource);

            _logger.AddEventRecord(EventKind.ViewpointAddDynamicProperty,
                [viewpointName, propertyName, contractName], objectId, typeId, referenceId);
        }
        catch (Exception exception)
        {
            _logger.AddEventRecord(EventKind.ErrorOccurredWhileAddDynamicProperty,
                [viewpointName, propertyName, contractName, exception.Message], objectId, typeId, referenceId);

            throw;
        }
    }
}
