/*
 * Wraps changes to a group's security settings (role rights, right levels, concept rights and
 * their overriding flags) so that each change runs first and an outcome is then reported to a
 * shared EventLogger. Every method follows one pattern: read the display names and the group's
 * structure reference id, invoke the supplied action, then add an event record on success, or an
 * error record carrying the exception message before rethrowing. All records are keyed by the
 * group's ObjectId, TypeId and structure reference id. AccessControlLogger turns right levels into
 * display text.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class GroupSecurityLogger
    {
        #region Fields

        /// <summary>
        /// Receives every record this class writes; it is supplied by the caller and never
        /// replaced.
        /// </summary>
        private readonly EventLogger _logger;

        #endregion Fields

        #region Constructors

        public GroupSecurityLogger(EventLogger logger)
        {
            _logger = logger;
        }

        #endregion Constructors

        #region Methods

        public void LogRightSetting(Action action, IGroup group, IRole role, RightLevel rightLevel)
        {
            // Names and the structure id are read before the action runs, so the record shows the
            // values as they were beforehand; an exception while reading them happens outside the
            // try and leaves no error record.
            string groupName = group.Name;
            string roleName = role.Name;
            var structureReferenceId = group.StructureItemReference.Id;
            string rightDisplayName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);
            // The try covers both the action and AddEventRecord, so a failure while writing the
            // success record also produces an error record before it is rethrown.
            try
            {
                action.Invoke();
                _logger.AddEventRecord(
                    EventKind.GroupRightSetting,
                    new[] { roleName, rightDisplayName, groupName },
                    group.ObjectId,
                    group.TypeId,
                    structureReferenceId);
            }
            catch (Exception ex)
            {
                // The error record takes the same arguments as the success record, with ex.Message
                // appended as the last entry.
                _logger.AddErrorRecord(
                    EventKind.GroupRightSettingError,
                    new[] { roleName, rightDisplayName, groupName, ex.Message},
                    group.ObjectId,
                    group.TypeId,
                    structureReferenceId);
                // A bare throw rethrows the original exception with its stack trace, so the caller
                // still sees the failure after it has been logged.
                throw;
            }
        }
        public void LogRightOverriding(Action action, IGroup group, IRole role, bool newValue)
        {
            string groupName = group.Name;
            string roleName = role.Name;
            var structureReferenceId = group.StructureItemReference.Id;
            try
            {
                action.Invoke();
                // newValue picks the kind: true gives GroupRightOverriding and false gives
                // GroupRightNonOverriding; the error branch makes the matching choice between the
                // two error kinds.
                _logger.AddEventRecord(
                    newValue ? EventKind.GroupRightOverriding : EventKind.GroupRightNonOverriding,
                    new[] { roleName, groupName },
                    group.ObjectId,
                    group.TypeId,
                    structureReferenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    newValue ? EventKind.GroupRightOverridingError : EventKind.GroupRightNonOverridingError,
                    new[] { roleName, groupName, ex.Message},
                    group.ObjectId,
                    group.TypeId,
                    structureReferenceId);
                throw;
            }
        }

        public void LogConceptRightAdded(Action action, IGroup group, IConcept concept)
        {
            string groupName = group.Name;
            string conceptName = concept.Name;
            var structureReferenceId = group.StructureItemReference.Id;
            try
            {
                action.Invoke();
                _logger.AddEventRecord(EventKind.GroupConceptRightAddition, new[] { groupName, conceptName }, group.ObjectId, group.TypeId, structureReferenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.GroupConceptRightAdditionError, new[] { conceptName, groupName, ex.Message}, group.ObjectId, group.TypeId, structureReferenceId);
                throw;
            }
        }
        public void LogConceptRightRemoved(Action action, IGroup group, IConcept concept)
        {
            string groupName = group.Name;
            string conceptName = concept.Name;
            var structureReferenceId = group.StructureItemReference.Id;
            try
            {
                action.Invoke();
                _logger.AddEventRecord(EventKind.GroupConceptRightRemoving, new[] { groupName, conceptName }, group.ObjectId, group.TypeId, structureReferenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.GroupConceptRightRemovingError, new[] { conceptName, groupName, ex.Message}, group.ObjectId, group.TypeId, structureReferenceId);
                throw;
            }
        }
        public void LogConceptRightOverriding(Action action, IGroup group, IConcept concept, IRole role, bool newValue)
        {
            string groupName = group.Name;
            string conceptName = concept.Name;
            string roleName = role.Name;
            var structureReferenceId = group.StructureItemReference.Id;
            try
            {
                // Both the event kind and its error counterpart depend on newValue; role, concept
                // and group names keep the same order in both records.
                action.Invoke();
                _logger.AddEventRecord(newValue ? EventKind.GroupConceptRightOverriding : EventKind.GroupConceptRightNonOverriding, new[] { roleName, conceptName, groupName }, group.ObjectId, group.TypeId, structureReferenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(newValue ? EventKind.GroupConceptRightOverridingError : EventKind.GroupConceptRightNonOverridingError, new[] { roleName, conceptName, groupName, ex.Message}, group.ObjectId, group.TypeId, structureReferenceId);
                throw;
            }
        }
        public void LogConceptRightSetting(Action action, IGroup group, IConcept concept, IRole role, RightLevel rightLevel)
        {
            string groupName = group.Name;
            string conceptName = concept.Name;
            string roleName = role.Name;
            // The right level is converted to display text before the try, so the same string
            // appears in both the success and the error record.
            string rightDisplayName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);
            var structureReferenceId = group.StructureItemReference.Id;
            try
            {
                action.Invoke();
                // Arguments are ordered role, right level, concept, group; the error record
                // appends the exception message as a fifth entry.
                _logger.AddEventRecord(EventKind.GroupConceptRightChanging, new[] { roleName, rightDisplayName, conceptName, groupName }, group.ObjectId, group.TypeId, structureReferenceId);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.GroupConceptRightChangingError, new[] { roleName, rightDisplayName, conceptName, groupName, ex.Message}, group.ObjectId, group.TypeId, structureReferenceId);
                throw;
            }
        } 

        #endregion Methods
    }
}
