/*
 * Wraps document operations (creation, property edits, deletion, moving, copying, contract
 * realization, formula and dynamic-property changes) so that each runs through a caller-supplied
 * delegate and is then recorded in the shared EventLogger. Each method reads the document's name,
 * ids and owner group's structure reference id, then runs the delegate inside try. On success it
 * writes an event with those ids. On an exception it records the failure with the exception
 * message and rethrows, so callers still see the original error. Property value changes go through
 * the static PropertyOwnerLogger helpers, and a few operations write nothing when the delegate
 * reports no change.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
  public class DocumentLogger
  {
    /// <summary>
    /// Receives the records written here, and is handed on to PropertyOwnerLogger for property
    /// value changes.
    /// </summary>
    private readonly EventLogger _logger;
    /// <summary>
    /// Concept passed to PropertyOwnerLogger to format the contract part of property value records.
    /// </summary>
    private readonly IConcept _ownConcept;
    /// <summary>
    /// Registry passed to PropertyOwnerLogger when formatting values together with their measure
    /// units.
    /// </summary>
    private readonly ICommonModelRegistry _commonModelRegistry;

    public DocumentLogger(EventLogger logger, IConcept ownConcept, ICommonModelRegistry commonModelRegistry)
    {
      _logger = logger;
      _ownConcept = ownConcept;
      _commonModelRegistry = commonModelRegistry;
    }

    /// <summary>
    /// Runs creatingFunc and logs the new document under the target group's structure reference id;
    /// the returned document supplies the name, object id and type id.
    /// </summary>
    public IDocument LogCreating(Func<IDocument> creatingFunc, IDocumentGroup group)
    {
      var groupId = group.StructureItemReference.Id;
      try
      {
        var result = creatingFunc();
        _logger.AddEventRecord(EventKind.DocumentCreated, new[] { result.Name }, result.ObjectId, result.TypeId, groupId);
        return result;
      }
      catch (Exception e)
      {
        // creatingFunc returned no result when it throws, so object and type ids are logged as 0
        // and only the group id shows where creation failed.
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentCreated, new[] { e.Message }, 0, 0, groupId);
        throw;
      }
    }

    /// <summary>
    /// The delegate performs the edit; the old and new values are only turned into strings for the
    /// record, and a null value becomes a null parameter through the null-conditional ToString.
    /// </summary>
    public void LogPropertyEditing<T>(Action<IDocument, T, T> propertyEditingAction,
      IDocument document,
      string displayPropertyName,
      T oldValue,
      T newValue)
    {
      // Name and group are read before the edit, so if the edit renames the document, the record
      // carries the earlier name, e.g. renaming A to B logs A as the document name.
      var documentName = document.Name;
      var documentGroupId = GetReferenceId(document);
      try
      {
        propertyEditingAction(document, oldValue, newValue);
        _logger.AddEventRecord(EventKind.DocumentPropertyEdited,
          new[] { displayPropertyName, documentName, oldValue?.ToString(), newValue?.ToString() },
          document.ObjectId, document.TypeId, documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(
          EventKind.ErrorWhenDocumentPropertyEdited,
          new[] { displayPropertyName, documentName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
          document.ObjectId, document.TypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Same flow as LogPropertyEditing, but the values are passed only to the delegate and never
    /// written to the record, which holds just the property display name and document name.
    /// </summary>
    public void LogPropertyEditingWithoutValues<T>(Action<IDocument, T, T> propertyEditingAction, 
      IDocument document,
      string displayPropertyName, 
      T oldValue, 
      T newValue)
    {
      var documentName = document.Name;
      var documentGroupId = GetReferenceId(document);

      try
      {
        propertyEditingAction(document, oldValue, newValue);
        _logger.AddEventRecord(EventKind.DocumentPropertyEditedWithoutValues,
          new[] { displayPropertyName, documentName },
          document.ObjectId, document.TypeId, documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentPropertyEditedWithoutValues,
          new[] { displayPropertyName, documentName, ex.Message },
          document.ObjectId, document.TypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Every identifying value is copied into locals before deletingAction runs, so both the
    /// success and failure records use what the document reported before deletion and nothing is
    /// read from it afterwards.
    /// </summary>
    public void LogDeleting(Action deletingAction, IDocument document)
    {
      var documentName = document.Name;
      var documentGroupId = GetReferenceId(document);
      var documentId = document.ObjectId;
      var documentTypeId = document.TypeId;

      try
      {
        deletingAction();
        _logger.AddEventRecord(EventKind.DocumentDeleted, new[] { documentName },
          documentId, documentTypeId, documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentDeleted,
          new[] { documentName, ex.Message },
          documentId, documentTypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// oldParentName and newParentName come from the caller and are only written to the record.
    /// </summary>
    public void LogMoving(Action movingAction, IDocument document, string oldParentName, string newParentName)
    {
      var documentName = document.Name;
      // The owner group is resolved before movingAction, so the record is filed under the group
      // the document belonged to before the move.
      var documentGroupId = GetReferenceId(document);

      try
      {
        movingAction();
        _logger.AddEventRecord(EventKind.DocumentMoved,
          new[] { documentName, oldParentName, newParentName },
          document.ObjectId, document.TypeId, documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentMoved,
          new[] { documentName, oldParentName, newParentName, ex.Message },
          document.ObjectId, document.TypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// copyingFunc receives the source document and returns the copy, which is handed back to the
    /// caller unchanged.
    /// </summary>
    public IDocument LogCopying(Func<IDocument, IDocument> copyingFunc, IDocument document)
    {
      var sourceDocumentName = document.Name;
      var sourceDocumentGroupId = GetReferenceId(document);

      try
      {
        var copyingResult = copyingFunc(document);
        // The success record carries the copy's object and type ids but the source's group id,
        // which was read before copying.
        _logger.AddEventRecord(EventKind.DocumentCopied,
          new[] { sourceDocumentName, copyingResult.Name },
          copyingResult.ObjectId, copyingResult.TypeId, sourceDocumentGroupId);
        return copyingResult;
      }
      catch (Exception ex)
      {
        // With no copy available, the source document's ids are logged instead.
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentCopied,
          new[] { sourceDocumentName, ex.Message },
          document.ObjectId, document.TypeId, sourceDocumentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Hands the whole change to PropertyOwnerLogger along with the document's group id and name;
    /// the event kind array lists the success and error kinds for contracted properties, then those
    /// for innate properties.
    /// </summary>
    public void LogPropertyValueChanging(Action<IPropertyValueOwner, IPropertyQualifier, IPropertyValueProxy, IMeasureUnit> changingAction,
      IDocument document,
      IPropertyQualifier propertyQualifier,
      IPropertyValueProxy oldValue,
      IMeasureUnit oldMeasureUnit,
      IPropertyValueProxy newValue,
      IMeasureUnit newMeasureUnit)
    {
      var documentName = document.Name;
      PropertyOwnerLogger.LogPropertyValueChanging(changingAction, document, propertyQualifier, oldValue, oldMeasureUnit, newValue,
        newMeasureUnit, GetReferenceId(document), documentName, document,
        new[]
        {
          EventKind.DocumentContractedPropertyValueChanged,
          EventKind.ErrorWhenDocumentContractedPropertyValueChanged,
          EventKind.DocumentInnatePropertyValueChanged,
          EventKind.ErrorWhenDocumentInnatePropertyValueChanged
        }, _logger, _ownConcept, true, _commonModelRegistry);
    }


    /// <summary>
    /// Snapshots the property value as a proxy before and after evaluatingAction and writes a
    /// record only when the two differ; display names are formatted before try so the error record
    /// can use them.
    /// </summary>
    public void LogPropertyValueEvaluating(Action evaluatingAction, IConceptualProperty property, IDocument document)
    {
      var contractDisplayName = PropertyOwnerLogger.FormatContractPart(property.Qualifier, _ownConcept);
      var propertyDisplayName = PropertyOwnerLogger.FormatPropertyDisplayName(property.Qualifier);
      var documentGroupId = GetReferenceId(document);
      try
      {
        // Formatting the old value happens inside try, so a failure here is logged as an
        // evaluation error and rethrown just like a failure of evaluatingAction.
        var oldValue = property.Value?.ToProxy();
        // The measure unit is read once before evaluation and is used to format both the old and
        // new value.
        var measureUnit = property.MeasureUnit;
        var oldValuePart = PropertyOwnerLogger.FormatValuePart(oldValue, measureUnit, _commonModelRegistry);

        evaluatingAction();

        var newValue = property.Value?.ToProxy();
        var newValuePart = PropertyOwnerLogger.FormatValuePart(newValue, measureUnit, _commonModelRegistry);
        var documentName = document.Name;

        // Static Equals treats two nulls as equal, so a property that stays unset, or keeps an
        // equal value, produces no record.
        if (Equals(oldValue, newValue))
        {
          return;
        }

        EventKind code;
        string[] parameters;
        // When the old value is null the check uses the new value, e.g. going from unset to 5
        // tests 5; if the value can't be logged, the record leaves out both value parts.
        if (PropertyOwnerLogger.CanLogPropertyValue(oldValue ?? newValue))
        {
          code = EventKind.DocumentEvaluatedPropertyValueChanged;
          parameters = new[] { propertyDisplayName, contractDisplayName, documentName, oldValuePart, newValuePart };
        }
        else
        {
          code = EventKind.DocumentEvaluatedPropertyValueChangedWithoutValues;
          parameters = new[] { propertyDisplayName, contractDisplayName, documentName };
        }

        _logger.AddEventRecord(code, parameters, document.ObjectId, document.TypeId, documentGroupId);
      }
      catch (Exception ex)
      {
        var documentName = document.Name;
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentEvaluatedPropertyValueChanged,
          new[] { propertyDisplayName, contractDisplayName, documentName, ex.Message },
          document.ObjectId, document.TypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Group id used by the records: the structure reference id of the document's owner group at
    /// the moment of the call.
    /// </summary>
    private static Guid GetReferenceId(IDocument document) => document.OwnerGroup.StructureItemReference.Id;

    /// <summary>
    /// Only newFormula is passed to settingAction; oldFormula is used only for the record.
    /// </summary>
    public void LogSettingFormulaToProperty(Action<IPropertyOwner, IContractPropertySource, IFormula> settingAction,
      IDocument document,
      IContractPropertySource contractPropertySource,
      IFormula? oldFormula,
      IFormula? newFormula)
    {
      var documentName = document.Name;
      var propertyName = contractPropertySource.DisplayName;
      var contractName = contractPropertySource.Contract.Name;
      // A null formula is written as the text <Null>, e.g. clearing formula F logs F as old and
      // <Null> as new.
      var oldFormulaName = oldFormula?.Name ?? "<Null>";
      var newFormulaName = newFormula?.Name ?? "<Null>";

      var documentId = document.ObjectId;
      var documentTypeId = document.TypeId;
      var documentGroupId = GetReferenceId(document);
      try
      {
        settingAction(document, contractPropertySource, newFormula);
        _logger.AddEventRecord(EventKind.DocumentUsedFormulaImplicatedByContractChanged,
          new[] { documentName, propertyName, contractName, oldFormulaName, newFormulaName }, documentId, documentTypeId,
          documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentUsedFormulaImplicatedByContractChanged,
          new[] { documentName, propertyName, contractName, oldFormulaName, newFormulaName, ex.Message }, documentId, documentTypeId,
          documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Only newUsePropertyValue is passed to settingAction; the old flag is used only for the
    /// record.
    /// </summary>
    public void LogSettingUsePropertyValueForEvaluationOfProperty(
      Action<IPropertyOwner, IContractPropertySource, bool> settingAction,
      IDocument document,
      IContractPropertySource contractPropertySource,
      bool oldUsePropertyValue,
      bool newUsePropertyValue)
    {
      var documentName = document.Name;
      var propertyName = contractPropertySource.DisplayName;
      var contractName = contractPropertySource.Contract.Name;

      var documentId = document.ObjectId;
      var documentTypeId = document.TypeId;
      var documentGroupId = GetReferenceId(document);

      // The flags are converted to strings before the action runs, so the record shows True or
      // False.
      var oldUsePropertyValueStr = oldUsePropertyValue.ToString();
      var newUsePropertyValueStr = newUsePropertyValue.ToString();

      try
      {
        settingAction(document, contractPropertySource, newUsePropertyValue);
        _logger.AddEventRecord(EventKind.DocumentUsePropertyValueForEvaluationChanged,
          new[] { documentName, propertyName, contractName, oldUsePropertyValueStr, newUsePropertyValueStr },
          documentId, documentTypeId, documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddErrorRecord(EventKind.ErrorWhenDocumentUsePropertyValueForEvaluationChanged,
          new[] { documentName, propertyName, contractName, oldUsePropertyValueStr, newUsePropertyValueStr, ex.Message },
          documentId, documentTypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Returns an existing realization of the contract without calling realizingFunc or writing a
    /// record; a new realization is logged only when realizingFunc returns non-null.
    /// </summary>
    public IContractRealization? LogRealizingOwnContract(Func<IPropertyOwner, IContract, IContractRealization?> realizingFunc,
      IDocument document, IContract contract)
    {
      var documentName = document.Name;
      var contractName = contract.Name;
      var documentId = document.ObjectId;
      var documentTypeId = document.TypeId;
      var documentGroupId = GetReferenceId(document);
      try
      {
        var contractRealization = document.GetContractRealization(contract);
        if (contractRealization != null)
        {
          return contractRealization;
        }

        // A null result means nothing was realized, so null is returned and no success record is
        // written.
        contractRealization = realizingFunc(document, contract);
        if (contractRealization == null)
        {
          return null;
        }

        _logger.AddEventRecord(EventKind.DocumentRealizedOwnContract, new[] { documentName, contractName }, documentId,
          documentTypeId, documentGroupId);

        return contractRealization;

      }
      catch (Exception ex)
      {
        _logger.AddEventRecord(EventKind.ErrorWhenDocumentRealizedOwnContract, new[] { documentName, contractName, ex.Message }, 
          documentId, documentTypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Returns derealizingFunc's result; only a true result produces a success record.
    /// </summary>
    public bool LogDerealizingOwnContract(Func<IPropertyOwner, IContract, bool> derealizingFunc,
      IDocument document, IContract contract)
    {
      var documentName = document.Name;
      var contractName = contract.Name;
      var documentId = document.ObjectId;
      var documentTypeId = document.TypeId;
      var documentGroupId = GetReferenceId(document);
      try
      {
        var succeed = derealizingFunc(document, contract);
        if (!succeed)
        {
          return false;
        }

        _logger.AddEventRecord(EventKind.DocumentDerealizedOwnContract, new[] { documentName, contractName }, documentId,
          documentTypeId, documentGroupId);

        return true;
      }
      catch (Exception ex)
      {
        _logger.AddEventRecord(EventKind.ErrorWhenDocumentDerealizedOwnContract, new[] { documentName, contractName, ex.Message },
          documentId, documentTypeId, documentGroupId);
        throw;
      }
    }

    /// <summary>
    /// Property and contract names are read from contractPropertySource before the action runs, and
    /// the record is filed under the document's ids and owner group.
    /// </summary>
    public void LogAddDynamicProperty(Action<IPropertyOwner, IContractPropertySource> addDynamicPropertyAction,
      IDocument document, 
      IContractPropertySource contractPropertySource)
    {
      var documentName = document.Name;
      var propertyName = contractPropertySource.DisplayName;
      var contractName = contractPropertySource.Contract.Name;
      var documentId = document.ObjectId;
      var documentTypeId = document.TypeId;
      var documentGroupId = GetReferenceId(document);
      try
      {
        addDynamicPropertyAction(document, contractPropertySource);
        _logger.AddEventRecord(EventKind.DocumentAddedDynamicProperty, new[] { documentName, propertyName, contractName }, 
          documentId, documentTypeId,
          documentGroupId);
      }
      catch (Exception ex)
      {
        _logger.AddEventRecord(EventKind.ErrorWhenDocumentAddedDynamicProperty, new[] { documentName, propertyName, contractName, ex.Message }, 
          documentId, documentTypeId,
          documentGroupId);
        throw;
      }
    }
  }
}
