/*
 * Runs edits to a document catalog through caller-supplied delegates and records each outcome with
 * an EventLogger, passing the catalog's object id, type id and reference id alongside the message
 * arguments. The BaseCatalogLogger overrides cover property edits with or without values and
 * adding or removing appointed concepts. The extra public methods cover concept property changes
 * and adding, removing or replacing appointed formulas. Each method captures names before running
 * its delegate, writes a success record afterwards, and on an exception writes an error record
 * with the message appended and rethrows. Only the injected EventLogger is shared, so no call
 * order is required.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class DocumentCatalogLogger : BaseCatalogLogger
    {
        private readonly EventLogger _logger;

        public DocumentCatalogLogger(EventLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The catalog must actually be an IDocumentCatalog, since the reference id logged with
        /// every record comes from its Reference.
        /// </summary>
        public override void LogPropertyEditing<T, TCatalog>(
            Action<TCatalog, T, T> propertyEditingAction,
            TCatalog catalog,
            string displayPropertyName,
            T oldValue,
            T newValue)
        {
            var catalogName = catalog.Name;

            var documentCatalog = catalog as IDocumentCatalog;
            // A catalog of any other kind fails here, before the action runs and before any record
            // is written, so nothing is logged for it.
            if (documentCatalog == null)
                throw new NullReferenceException("documentCatalog");

            // Read before the try so both the event and the error record use the reference the
            // catalog had before the action.
            var reference = documentCatalog.Reference;
            try
            {
                // Old and new values go to the action as given, and the same values are then
                // turned into strings for the record, with null becoming a null entry.
                propertyEditingAction(catalog, oldValue, newValue);
                _logger.AddEventRecord(
                    EventKind.CatChanged_CatEditCatPropChangedMessage,
                    new[] { displayPropertyName, catalogName, oldValue?.ToString(), newValue?.ToString() },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.CatChanged_CatEditCatPropChangedError,
                    new[] { displayPropertyName, catalogName, oldValue?.ToString(), newValue?.ToString(), ex.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);

                throw;
            }
        }

        // В некоторых случаях логировать старое и новое значение не следует, например, при логгировании изменения
        // пароля документооборота, так как пароль в plain text хранить и выводить в логе нельзя.
        public override void LogPropertyEditingWithoutValues<T, TCatalog>(
            Action<TCatalog, T, T> propertyEditingAction,
            TCatalog catalog,
            string displayPropertyName,
            T oldValue,
            T newValue)
        {
            var catalogName = catalog.Name;

            var documentCatalog = catalog as IDocumentCatalog;
            if (documentCatalog == null)
                throw new NullReferenceException("documentCatalog");

            var reference = documentCatalog.Reference;
            try
            {
                // The values still reach the action unchanged; only the records leave them out,
                // keeping just the property and catalog names.
                propertyEditingAction(catalog, oldValue, newValue);
                _logger.AddEventRecord(
                    EventKind.CatChanged_CatEditCatPropChangedMessageWithoutValues,
                    new[] { displayPropertyName, catalogName },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.CatChanged_CatEditCatPropChangedErrorWithoutValues,
                    new[] { displayPropertyName, catalogName, ex.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);

                throw;
            }
        }

        /// <summary>
        /// Unlike the property edits, this override does not require an IDocumentCatalog: the
        /// reference id comes from the reference argument, not from the catalog.
        /// </summary>
        public override void LogAddAppointedConcept<TCatalog>(
            Action action,
            TCatalog catalog,
            IConcept concept,
            IReference reference)
        {
            // Names are captured before the action so the record shows them as they were when the
            // concept was added.
            var catalogName = catalog.Name;
            var conceptName = concept.Name;
            try
            {
                action();
                _logger.AddEventRecord(
                    EventKind.CatChanged_CatEditConceptAddedMessage,
                    new[] { catalogName, conceptName },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.CatChanged_CatEditConceptAddedError,
                    new[] { catalogName, conceptName, ex.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);

                throw;
            }
        }

        // Возвращает bool, потому что некоторые переопределяющие методы могут не выполнить удаление понятия, и это
        // необходимо учесть. В этом случае контент в действии должен вернуть false.
        public override bool LogRemoveAppointedConcept<TCatalog>(
            Func<bool> func,
            TCatalog catalog,
            IConcept concept,
            IReference reference)
        {
            var catalogName = catalog.Name;
            var conceptName = concept.Name;
            try
            {
                // When func returns false nothing is logged and false is returned. Only true
                // produces a success record, and only an exception produces an error record.
                var isSuccess = func();
                if (isSuccess)
                    _logger.AddEventRecord(
                        EventKind.CatChanged_CatEditConceptRemovedMessage,
                        new[] { catalogName, conceptName },
                        catalog.ObjectId,
                        catalog.TypeId,
                        reference.Id);

                return isSuccess;
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.CatChanged_CatEditConceptRemovedError,
                    new[] { catalogName, conceptName, ex.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    reference.Id);

                throw;
            }
        }

        /// <summary>
        /// The message arguments are concept name, catalog name, property name, then the old and
        /// new values. This order differs from the catalog property records above, so the two
        /// message kinds cannot share an argument layout.
        /// </summary>
        public void LogAppointedConceptPropertyChanging(
            Action action,
            IDocumentCatalog documentCatalog,
            IConcept concept,
            string propertyName,
            object oldValue,
            object newValue)
        {
            var catalogName = documentCatalog.Name;
            var conceptName = concept.Name;

            try
            {
                action();
                // documentCatalog.Reference is read here, after the action, rather than captured
                // beforehand as in the formula methods.
                _logger.AddEventRecord(
                    EventKind.CatChanged_CatEditConceptPropChangedMessage,
                    new[] { conceptName, catalogName, propertyName, oldValue?.ToString(), newValue?.ToString() },
                    documentCatalog.ObjectId,
                    documentCatalog.TypeId,
                    documentCatalog.Reference.Id);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.CatChanged_CatEditConceptPropChangedError,
                    new[]
                    {
                        conceptName, catalogName, propertyName, oldValue?.ToString(), newValue?.ToString(), ex.Message
                    },
                    documentCatalog.ObjectId,
                    documentCatalog.TypeId,
                    documentCatalog.Reference.Id);

                throw;
            }
        }

        /// <summary>
        /// The document catalog fills the IFormulaAppointer parameter of addingFunc, and the
        /// appointed formula that addingFunc returns is handed back unchanged after logging.
        /// </summary>
        public IAppointedFormula LogAddingAppointedFormula(
            Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
            IFormulaTargetQualifier formulaTargetQualifier,
            IDocumentCatalog documentCatalog,
            IFormula formula)
        {
            // All names and ids are copied into locals before the delegate runs. The success and
            // error records therefore describe the catalog, domain and model kind as they stood
            // before the formula was added, and the catch block reads nothing from the objects
            // again.
            var documentCatalogName = documentCatalog.Name;
            var domainName = formulaTargetQualifier.DisplayName;
            // The model kind logged is the name of the qualifier's Contract, while the domain is
            // its DisplayName.
            var modelKind = formulaTargetQualifier.Contract.Name;
            var objectId = documentCatalog.ObjectId;
            var typeId = documentCatalog.TypeId;
            var referenceId = documentCatalog.Reference.Id;
            var formulaName = formula.Name;
            try
            {
                var result = addingFunc(formulaTargetQualifier, documentCatalog, formula);
                _logger.AddEventRecord(
                        EventKind.CatChanged_CatEditFormulaAddedMessage,
                        new[] { documentCatalogName, formulaName, domainName, modelKind },
                        objectId,
                        typeId,
                        referenceId);

                return result;
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                        EventKind.CatChanged_CatEditFormulaAddedError,
                        new[] { documentCatalogName, formulaName, domainName, modelKind, ex.Message },
                        objectId,
                        typeId,
                        referenceId
                    );

                throw;
            }
        }

        public void LogRemovingAppointedFormula(
            Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
            IFormulaTargetQualifier formulaTargetQualifier,
            IDocumentCatalog documentCatalog,
            IFormula formula)
        {
            var documentCatalogName = documentCatalog.Name;
            var formulaName = formula.Name;
            var domainName = formulaTargetQualifier.DisplayName;
            var modelKind = formulaTargetQualifier.Contract.Name;
            var objectId = documentCatalog.ObjectId;
            var typeId = documentCatalog.TypeId;
            var referenceId = documentCatalog.Reference.Id;
            try
            {
                // This follows the same capture-then-run pattern as adding. The records list
                // catalog, formula, domain and model kind in the same order as for adding, so both
                // message kinds take the same arguments.
                removingAction(formulaTargetQualifier, documentCatalog, formula);
                _logger.AddEventRecord(
                        EventKind.CatChanged_CatEditFormulaRemovedMessage,
                        new[] { documentCatalogName, formulaName, domainName, modelKind },
                        objectId,
                        typeId,
                        referenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                        EventKind.CatChanged_CatEditFormulaRemovedError,
                        new[] { documentCatalogName, formulaName, domainName, modelKind, ex.Message },
                        objectId,
                        typeId,
                        referenceId
                    );

                throw;
            }
        }

        /// <summary>
        /// Replaces the formula of an existing appointment. oldFormula is never passed to
        /// changingAction and is used only for its name in the records, so the caller must supply
        /// the formula that was appointed before the change.
        /// </summary>
        public void LogChangingAppointedFormula(
            Action<IAppointedFormula, IFormula> changingAction,
            IAppointedFormula appointedFormula,
            IDocumentCatalog documentCatalog,
            IFormula oldFormula,
            IFormula newFormula)
        {
            var documentCatalogName = documentCatalog.Name;
            // Domain and model kind come from the appointment's own target qualifier, read before
            // the change.
            var domainName = appointedFormula.FormulaTargetQualifier.DisplayName;
            var modelKind = appointedFormula.FormulaTargetQualifier.Contract.Name;
            var objectId = documentCatalog.ObjectId;
            var typeId = documentCatalog.TypeId;
            var referenceId = documentCatalog.Reference.Id;
            var oldFormulaName = oldFormula.Name;
            var newFormulaName = newFormula.Name;
            try
            {
                changingAction(appointedFormula, newFormula);
                _logger.AddEventRecord(
                        EventKind.CatChanged_CatEditFormulaChangedMessage,
                        new[] { documentCatalogName, domainName, modelKind, oldFormulaName, newFormulaName },
                        objectId,
                        typeId,
                        referenceId
                    );
            }
            catch (Exception ex)
            {
                // The error record carries both formula names plus the exception message, so a
                // failed replacement still shows what was being swapped.
                _logger.AddErrorRecord(
                        EventKind.CatChanged_CatEditFormulaChangedError,
                        new[] { documentCatalogName, domainName, modelKind, oldFormulaName, newFormulaName, ex.Message },
                        objectId,
                        typeId,
                        referenceId
                    );

                // As in every method here, the exception is rethrown with its original stack trace
                // after logging, so callers still see the failure.
                throw;
            }
        }
    }
}
