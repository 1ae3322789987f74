/*
 * Wraps a caller-supplied action that changes rights on a document catalog, so that its outcome is
 * written to the event log through the shared EventLogger. Each method reads the catalog, role or
 * concept names first and then runs the action. On success it records an event with those names
 * and the catalog's ObjectId, TypeId and Reference.Id. On an exception it records an error event
 * with the exception message appended, then rethrows. Only the add and remove methods also log a
 * start event before the action runs.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using RightLevel = Welletec.Polynom.Wrapper.FullMdm.EventLog.RightLevel;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Представляет логгирующую обертку для изменения прав в каталоге едениц хранения
    /// </summary>
    public class DocumentCatalogSecurityLogger
    {
        /// <summary>
        /// Receives every record written by this class; it is assigned once in the constructor and
        /// shared by all methods.
        /// </summary>
        private readonly EventLogger _logger;

        /// <summary>
        /// Создает логгирующую обертку для изменения прав в каталоге едениц хранения
        /// </summary>
        public DocumentCatalogSecurityLogger(EventLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Выполняет добавление прав в каталоге едениц хранения с регистрацией событий
        /// </summary>
        public void LogRightAdding(Action action, IDocumentCatalog catalog, IRole role)
        {
            // Names are read before the action runs, so every record carries the names as they
            // were before the change, even if the action alters the objects.
            var catalogName = catalog.Name;
            var roleName = role.Name;

            // The start record is written before the action, so an attempt that never finishes
            // still leaves a trace in the log without a matching outcome.
            _logger.AddEventRecord(EventKind.RightToDocumentCatalogAdding, [roleName, catalogName],
                catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);

            try
            {
                // The success record is inside the try block as well, so an exception thrown while
                // writing it is also logged as an adding error and then rethrown.
                action();

                _logger.AddEventRecord(EventKind.RightToDocumentCatalogAdded, [roleName, catalogName],
                    catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);
            }
            catch (Exception exception)
            {
                // The error arguments are the success arguments with the exception message
                // appended, for example [roleName, catalogName, message].
                _logger.AddErrorRecord(EventKind.RightToDocumentCatalogAddingError, [roleName, catalogName, exception.Message],
                    catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);

                // A bare throw rethrows the action's exception with its original stack trace, so
                // the caller still sees the failure after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// Выполняет удаление прав в каталоге едениц хранения с регистрацией событий
        /// </summary>
        public void LogRightRemoving(Action action, IDocumentCatalog catalog, IRole role)
        {
            // Follows the same start, run, then success or error sequence as LogRightAdding, using
            // the removing event kinds.
            var catalogName = catalog.Name;
            var roleName = role.Name;

            _logger.AddEventRecord(EventKind.RightToDocumentCatalogRemoving, [roleName, catalogName],
                catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);

            try
            {
                action();

                _logger.AddEventRecord(EventKind.RightToDocumentCatalogRemoved, [roleName, catalogName],
                    catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(EventKind.RightToDocumentCatalogRemovingError, [roleName, catalogName, exception.Message],
                    catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);

                throw;
            }
        }

        /// <summary>
        /// Выполняет изменение прав в каталоге едениц хранения
        /// </summary>
        public void LogRightSetting(Action action, IDocumentCatalog catalog, IRole role, RightLevel rightLevel)
        {
            var catalogName = catalog.Name;
            var roleName = role.Name;
            // The display name is computed before the try block, so if it throws, the action is
            // never run and nothing is logged.
            var rightLevelString = AccessControlLogger.GetRightLevelDisplayName(rightLevel);

            // Здесь отказываемся от регистрации начала чтобы минимизировать объем данных

            try
            {
                action();

                // The argument order here is role, right level, then catalog; the error record
                // keeps that order and adds the message.
                _logger.AddEventRecord(EventKind.RightToDocumentCatalogSet, [roleName, rightLevelString, catalogName],
                    catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(EventKind.RightToDocumentCatalogSettingError, [roleName, rightLevelString, catalogName, exception.Message],
                    catalog.ObjectId, catalog.TypeId, catalog.Reference.Id);

                throw;
            }
        }

        /// <summary>
        /// Logs only the outcome and has no start record. The success record lists the catalog
        /// before the concept, while the error record lists the concept before the catalog.
        /// </summary>
        public void LogConceptRightAdded(Action action, IDocumentCatalog documentCatalog, IConcept concept)
        {
            var catalogName = documentCatalog.Name;
            var conceptName = concept.Name;

            try
            {
                action();

                _logger.AddEventRecord(EventKind.ConceptRightAdded, [catalogName, conceptName],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(EventKind.ConceptRightAddingError, [conceptName, catalogName, exception.Message],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);

                throw;
            }
        }        

        /// <summary>
        /// Mirrors LogConceptRightAdded, using the removal event kinds and the same argument order
        /// on success and on error.
        /// </summary>
        public void LogConceptRightRemoved(Action action, IDocumentCatalog documentCatalog, IConcept concept)
        {
            var catalogName = documentCatalog.Name;
            var conceptName = concept.Name;

            try
            {
                action();

                _logger.AddEventRecord(EventKind.ConceptRightRemoved, [catalogName, conceptName],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(EventKind.ConceptRightRemovingError, [conceptName, catalogName, exception.Message],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);

                throw;
            }
        }

        /// <summary>
        /// newValue chooses the event kind. For example, true gives ConceptRightOverridenOn on
        /// success and ConceptRightOverridingOnError on failure, and false gives the Off variants.
        /// </summary>
        public void LogConceptRightOverriding(Action action, IDocumentCatalog documentCatalog, IConcept concept, IRole role, bool newValue)
        {
            var catalogName = documentCatalog.Name;
            var conceptName = concept.Name;
            var roleName = role.Name;           

            try
            {
                action();

                _logger.AddEventRecord(newValue ? EventKind.ConceptRightOverridenOn : EventKind.ConceptRightOverridenOff, [roleName, conceptName, catalogName],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(newValue ? EventKind.ConceptRightOverridingOnError : EventKind.ConceptRightOverridingOffError,
                    [roleName, conceptName, catalogName, exception.Message],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);

                throw;
            }
        }

        /// <summary>
        /// Records role, right level, concept and catalog on success. The error record has five
        /// arguments, adding the exception message last.
        /// </summary>
        public void LogConceptRightSetting(Action action, IDocumentCatalog documentCatalog, IConcept concept, IRole role, RightLevel rightLevel)
        {
            var catalogName = documentCatalog.Name;
            var conceptName = concept.Name;
            var roleName = role.Name;
            var rightLevelString = AccessControlLogger.GetRightLevelDisplayName(rightLevel);

            // Здесь отказываемся от регистрации начала чтобы минимизировать объем данных

            try
            {
                action();

                _logger.AddEventRecord(EventKind.ConceptRightSet, [roleName, rightLevelString, conceptName, catalogName],
                        documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(EventKind.ConceptRightSettingError,
                    [roleName, rightLevelString, conceptName, catalogName, exception.Message],
                    documentCatalog.ObjectId, documentCatalog.TypeId, documentCatalog.Reference.Id);

                throw;
            }
        }
    }
}
