/*
 * Wraps each security change on a document group so that its outcome is written to the event log.
 * Every public method reads names and the parent catalog id first, then runs the supplied
 * delegate. If the delegate returns, the method adds an event record; if it throws, the method
 * adds an error record with the exception message and rethrows. Each record carries the group's
 * object id, type id and catalog id. The injected logger is the only shared state, and the methods
 * need no call order.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class DocumentGroupSecurityLogger
    {
        #region Private member variables
        /// <summary>
        /// Receives every record written here; assigned once in the constructor.
        /// </summary>
        private readonly EventLogger _logger;
        #endregion

        public DocumentGroupSecurityLogger(EventLogger logger)
        {
            _logger = logger;
        }

        #region Public methods
        /// <summary>
        /// Records assignment of a right level to a role on a group; the delegate performs the
        /// actual change.
        /// </summary>
        public void LogRightSetting(Action action, IDocumentGroup group, IRole role, RightLevel rightLevel)
        {
            // These reads happen before the try, so an exception here stops the method before the
            // delegate runs and writes no record.
            var groupName = group.Name;
            var roleName = role.Name;
            var catalogId = group.ParentCatalog.Reference.Id;
            // The display name, not the enum value, goes into the record arguments, and it is
            // resolved before the change runs.
            var rightLevelDisplayName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);
            
            try
            {
                // The change runs inside the try so that its failure is routed to the error record
                // below.
                action();
                // An exception thrown by AddEventRecord itself is also caught by the catch below.
                _logger.AddEventRecord(EventKind.DocumentGroupRightWasSet, new[] { roleName, rightLevelDisplayName, groupName }, group.ObjectId, group.TypeId, catalogId);
            }
            catch (Exception exception)
            {
                // The error arguments repeat the success arguments in the same order and append
                // the exception message last.
                _logger.AddErrorRecord(EventKind.DocumentGroupRightSettingError, new[] { roleName, rightLevelDisplayName, groupName, exception.Message }, group.ObjectId, group.TypeId, catalogId);
                // A bare throw keeps the original stack trace, so logging never hides the failure
                // from the caller.
                throw;
            }
        }
        /// <summary>
        /// Here newValue chooses the event kinds: true gives OverridingWasSet or SettingError, and
        /// false gives OverridingWasCancelled or CancellationError.
        /// </summary>
        public void LogRightOverriding(Action action, IDocumentGroup documentGroup, IRole role, bool newValue)
        {
            var documentGroupName = documentGroup.Name;
            var roleName = role.Name;
            var catalogId = documentGroup.ParentCatalog.Reference.Id;
            
            try
            {
                action();
                _logger.AddEventRecord(newValue ? EventKind.DocumentGroupRightOverridingWasSet : EventKind.DocumentGroupRightOverridingWasCancelled, new[] { roleName, documentGroupName }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(newValue ? EventKind.DocumentGroupRightOverridingSettingError : EventKind.DocumentGroupRightOverridingCancellationError, new[] { roleName, documentGroupName, exception.Message }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
                throw;
            }
        }
        /// <summary>
        /// Logs the addition of a concept right to a group; no role or right level is involved.
        /// </summary>
        public void LogConceptRightAdded(Action action, IDocumentGroup documentGroup, IConcept concept)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var catalogId = documentGroup.ParentCatalog.Reference.Id;
            
            try
            {
                action();
                // The success record lists the group name before the concept name.
                _logger.AddEventRecord(EventKind.ConceptRightWasAdded, new[] { documentGroupName, conceptName}, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
            }
            catch (Exception exception)
            {
                // The error record lists the concept name before the group name, which is the
                // reverse of the success record, followed by the message.
                _logger.AddErrorRecord(EventKind.AddingConceptRightError, new[] { conceptName, documentGroupName, exception.Message }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
                throw;
            }
        }
        /// <summary>
        /// Mirrors LogConceptRightAdded, using the removal event kinds and the same argument
        /// orders.
        /// </summary>
        public void LogConceptRightRemoved(Action action, IDocumentGroup documentGroup, IConcept concept)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var catalogId = documentGroup.ParentCatalog.Reference.Id;
            
            try
            {
                action();
                _logger.AddEventRecord(EventKind.ConceptRightWasRemoved, new[] { documentGroupName, conceptName}, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(EventKind.RemovingConceptRightError, new[] { conceptName, documentGroupName, exception.Message }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
                throw;
            }
        }
        /// <summary>
        /// Like LogRightOverriding, but scoped to one concept within the group, so the concept name
        /// sits between the role and group names.
        /// </summary>
        public void LogConceptRightOverriding(Action action, IDocumentGroup documentGroup, IConcept concept, IRole role, bool newValue)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var roleName = role.Name;
            var catalogId = documentGroup.ParentCatalog.Reference.Id;
            
            try
            {
                action();
                // For example, newValue false with no exception logs
                // ConceptRightOverridingWasCancelled with role, concept and group names.
                _logger.AddEventRecord(newValue ? EventKind.ConceptRightOverridingWasSet : EventKind.ConceptRightOverridingWasCancelled, new[] { roleName, conceptName, documentGroupName }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(newValue ? EventKind.ConceptRightOverridingSettingError : EventKind.ConceptRightOverridingCancellationError, new[] { roleName, conceptName, documentGroupName, exception.Message }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
                throw;
            }
        }
        /// <summary>
        /// The most detailed variant: role, right level, concept and group all appear in the
        /// record.
        /// </summary>
        public void LogConceptRightSetting(Action action, IDocumentGroup documentGroup, IConcept concept, IRole role, RightLevel rightLevel)
        {
            var documentGroupName = documentGroup.Name;
            var conceptName = concept.Name;
            var roleName = role.Name;
            var catalogId = documentGroup.ParentCatalog.Reference.Id;
            var rightLevelDisplayName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);
            
            try
            {
                action();
                _logger.AddEventRecord(EventKind.ConceptRightWasSet, new[] { roleName, rightLevelDisplayName, conceptName, documentGroupName }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
            }
            catch (Exception exception)
            {
                // This record has five arguments, the four from the success record plus the
                // exception message.
                _logger.AddErrorRecord(EventKind.ConceptRightSettingError, new[] { roleName, rightLevelDisplayName, conceptName, documentGroupName, exception.Message }, documentGroup.ObjectId, documentGroup.TypeId, catalogId);
                throw;
            }
        }
        #endregion
    }
}
