/*
 * Journals changes to viewpoint catalogs through the shared EventLogger. Property edits and
 * concept appointments override BaseCatalogLogger; formula appointments and appointed-concept
 * property changes are extra methods. Each call passes the change unrun, with a success kind and a
 * failure kind, and attaches the catalog as the logged object plus the id of a reference. Concept
 * removal alone writes its records itself, around a call that reports success as a bool.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Journals viewpoint catalog changes the way <see cref="DocumentCatalogLogger"/> journals
    /// document catalogs. Every record carries the id of the catalog's reference.
    /// </summary>
    public class ViewpointCatalogLogger : BaseCatalogLogger
    {
        private readonly EventLogger _logger;

        public ViewpointCatalogLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public override void LogPropertyEditing<T, TCatalog>(Action<TCatalog, T, T> propertyEditingAction, TCatalog catalog,
            string displayPropertyName, T oldValue, T newValue)
        {
            // Arguments go in this order: the property name, then the catalog name, then the old
            // and new values as text, with null staying null.
            _logger.Log(() => propertyEditingAction(catalog, oldValue, newValue), EventKind.CatChanged_CatEditCatPropChangedMessage,
                EventKind.CatChanged_CatEditCatPropChangedError, catalog, GetReferenceId(catalog),
                displayPropertyName, catalog.Name, oldValue?.ToString(), newValue?.ToString());
        }

        public override void LogPropertyEditingWithoutValues<T, TCatalog>(Action<TCatalog, T, T> propertyEditingAction, TCatalog catalog,
            string displayPropertyName, T oldValue, T newValue)
        {
            _logger.Log(() => propertyEditingAction(catalog, oldValue, newValue), EventKind.CatChanged_CatEditCatPropChangedMessageWithoutValues,
                EventKind.CatChanged_CatEditCatPropChangedErrorWithoutValues, catalog, GetReferenceId(catalog), displayPropertyName, catalog.Name);
        }

        public override void LogAddAppointedConcept<TCatalog>(Action action, TCatalog catalog, IConcept concept, IReference reference)
        {
            // The reference id comes from the reference argument, not from the catalog, so
            // GetReferenceId and its type check play no part here.
            _logger.Log(action, EventKind.CatChanged_CatEditConceptAddedMessage, EventKind.CatChanged_CatEditConceptAddedError,
                catalog, reference.Id, catalog.Name, concept.Name);
        }

        public override bool LogRemoveAppointedConcept<TCatalog>(Func<bool> func, TCatalog catalog, IConcept concept, IReference reference)
        {
            // Names are read before func runs, so both the success record and the error record
            // carry them as they stood before the removal.
            var catalogName = catalog.Name;
            var conceptName = concept.Name;
            try
            {
                // Only a removal that took place is journaled.
                var isSuccess = func();
                if (isSuccess)
                    _logger.AddEventRecord(EventKind.CatChanged_CatEditConceptRemovedMessage, [catalogName, conceptName],
                        catalog.ObjectId, catalog.TypeId, reference.Id);

                return isSuccess;
            }
            catch (Exception ex)
            {
                // The failure record adds the exception message as a third argument. The bare
                // throw then rethrows the original exception with its stack trace.
                _logger.AddErrorRecord(EventKind.CatChanged_CatEditConceptRemovedError, [catalogName, conceptName, ex.Message],
                    catalog.ObjectId, catalog.TypeId, reference.Id);

                throw;
            }
        }

        public void LogAppointedConceptPropertyChanging<T>(Action action, IViewpointCatalog viewpointCatalog, IConcept concept,
            string propertyName, T oldValue, T newValue)
        {
            // Unlike the other records here, the concept name comes before the catalog name in the
            // arguments.
            _logger.Log(action, EventKind.CatChanged_CatEditConceptPropChangedMessage, EventKind.CatChanged_CatEditConceptPropChangedError,
                viewpointCatalog, viewpointCatalog.Reference.Id,
                concept.Name, viewpointCatalog.Name, propertyName, oldValue?.ToString(), newValue?.ToString());
        }

        public IAppointedFormula LogAddingAppointedFormula(
            Func<IFormulaTargetQualifier, IFormulaAppointer, IFormula, IAppointedFormula> addingFunc,
            IFormulaTargetQualifier formulaTargetQualifier, IViewpointCatalog viewpointCatalog, IFormula formula)
        {
            // The viewpoint catalog is passed where addingFunc expects an IFormulaAppointer. The
            // appointed formula returned is whatever Log gives back.
            return _logger.Log(() => addingFunc(formulaTargetQualifier, viewpointCatalog, formula),
                EventKind.CatChanged_CatEditFormulaAddedMessage, EventKind.CatChanged_CatEditFormulaAddedError,
                viewpointCatalog, viewpointCatalog.Reference.Id,
                viewpointCatalog.Name, formula.Name, formulaTargetQualifier.DisplayName, formulaTargetQualifier.Contract.Name);
        }

        public void LogRemovingAppointedFormula(Action<IFormulaTargetQualifier, IFormulaAppointer, IFormula> removingAction,
            IFormulaTargetQualifier formulaTargetQualifier, IViewpointCatalog viewpointCatalog, IFormula formula)
        {
            _logger.Log(() => removingAction(formulaTargetQualifier, viewpointCatalog, formula),
                EventKind.CatChanged_CatEditFormulaRemovedMessage, EventKind.CatChanged_CatEditFormulaRemovedError,
                viewpointCatalog, viewpointCatalog.Reference.Id,
                viewpointCatalog.Name, formula.Name, formulaTargetQualifier.DisplayName, formulaTargetQualifier.Contract.Name);
        }

        public void LogChangingAppointedFormula(Action<IAppointedFormula, IFormula> changingAction, IAppointedFormula appointedFormula,
            IViewpointCatalog viewpointCatalog, IFormula oldFormula, IFormula newFormula)
        {
            // The qualifier is taken from the appointed formula before the change runs. Only
            // newFormula reaches the action, while oldFormula serves the record alone.
            var qualifier = appointedFormula.FormulaTargetQualifier;
            _logger.Log(() => changingAction(appointedFormula, newFormula),
                EventKind.CatChanged_CatEditFormulaChangedMessage, EventKind.CatChanged_CatEditFormulaChangedError,
                viewpointCatalog, viewpointCatalog.Reference.Id,
                viewpointCatalog.Name, qualifier.DisplayName, qualifier.Contract.Name, oldFormula.Name, newFormula.Name);
        }

        private static Guid GetReferenceId<TCatalog>(TCatalog catalog)
        {
            // Only viewpoint catalogs have a reference to journal; any other catalog fails before
            // the edit runs, as in the document catalog logger.
            if (catalog is not IViewpointCatalog viewpointCatalog)
                throw new NullReferenceException("viewpointCatalog");

            return viewpointCatalog.Reference.Id;
        }
    }
}
