/*
 * Turns each change of rights on a catalog of standard references into one call to the shared
 * EventLogger, which runs the given action and then writes a success record, or an error record
 * before rethrowing. Every method passes the catalog as the logged item, so a record carries the
 * catalog's object ids, and passes the id of the catalog's reference as the record's reference.
 * The methods differ only in their pair of event kinds and in the order of the name parts. An
 * error record adds the exception message after those parts.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the changes of the rights on catalogs of standard references. Each record carries the
    /// id of the catalog's reference.
    /// </summary>
    public class CatalogSecurityLogger
    {
        /// <summary>
        /// When IsLoggingEnabled is false on this logger, the actions still run but no record is
        /// written.
        /// </summary>
        private readonly EventLogger _logger;

        public CatalogSecurityLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public void LogRightAdding(Action action, ICatalog catalog, IRole role)
        {
            _logger.Log(action, EventKind.RightToCatalogAdded, EventKind.RightToCatalogAddingError, catalog, catalog.Reference.Id,
                role.Name, catalog.Name);
        }

        public void LogRightRemoving(Action action, ICatalog catalog, IRole role)
        {
            _logger.Log(action, EventKind.RightToCatalogRemoved, EventKind.RightToCatalogRemovingError, catalog, catalog.Reference.Id,
                role.Name, catalog.Name);
        }

        /// <summary>
        /// The right level is written as its display name from AccessControlLogger, so the parts
        /// read role name, level name, catalog name.
        /// </summary>
        public void LogRightSetting(Action action, ICatalog catalog, IRole role, RightLevel rightLevel)
        {
            _logger.Log(action, EventKind.RightToCatalogSet, EventKind.RightToCatalogSettingError, catalog, catalog.Reference.Id,
                role.Name, AccessControlLogger.GetRightLevelDisplayName(rightLevel), catalog.Name);
        }

        public void LogConceptRightAdded(Action action, ICatalog catalog, IConcept concept)
        {
            _logger.Log(action, EventKind.ConceptRightAdded, EventKind.ConceptRightAddingError, catalog, catalog.Reference.Id,
                catalog.Name, concept.Name);
        }

        public void LogConceptRightRemoved(Action action, ICatalog catalog, IConcept concept)
        {
            _logger.Log(action, EventKind.ConceptRightRemoved, EventKind.ConceptRightRemovingError, catalog, catalog.Reference.Id,
                catalog.Name, concept.Name);
        }

        public void LogConceptRightOverriding(Action action, ICatalog catalog, IConcept concept, IRole role, bool newValue)
        {
            // newValue picks both kinds. True gives ConceptRightOverridenOn, or
            // ConceptRightOverridingOnError on failure. False gives the matching Off pair.
            _logger.Log(action, newValue ? EventKind.ConceptRightOverridenOn : EventKind.ConceptRightOverridenOff,
                newValue ? EventKind.ConceptRightOverridingOnError : EventKind.ConceptRightOverridingOffError,
                catalog, catalog.Reference.Id, role.Name, concept.Name, catalog.Name);
        }

        public void LogConceptRightSetting(Action action, ICatalog catalog, IConcept concept, IRole role, RightLevel rightLevel)
        {
            _logger.Log(action, EventKind.ConceptRightSet, EventKind.ConceptRightSettingError, catalog, catalog.Reference.Id,
                role.Name, AccessControlLogger.GetRightLevelDisplayName(rightLevel), concept.Name, catalog.Name);
        }
    }
}
