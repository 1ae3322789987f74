/*
 * Wraps a change to the rights on a viewpoint catalog so that each run of the supplied delegate
 * leaves records in the event log. Every public method first reads the names and the catalog's
 * reference id, then runs the delegate. It then writes a success record, or on any exception an
 * error record with the exception message, and rethrows. Only the right adding and removing
 * methods also write a starting record before the delegate runs, so a successful add or remove
 * produces two records. All records go through the single EventLogger passed to the constructor
 * and carry the catalog's ObjectId, TypeId and Reference.Id.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class ViewpointCatalogSecurityLogger
    {
        /// <summary>
        /// The one event log that every method writes to; it is assigned once in the constructor
        /// and never replaced.
        /// </summary>
        private readonly EventLogger _logger;


        public ViewpointCatalogSecurityLogger(EventLogger logger)
        {
            _logger = logger;
        }


        public void LogRightAdding(Action action, IViewpointCatalog catalog, IRole role)
        {
            // Names and the reference id are read before the try, so an exception here propagates
            // with no record written; the captured values are also what the error record uses,
            // even if the action changes the catalog.
            var catalogName = catalog.Name;
            var roleName = role.Name;
            var projectDescriptorCatalogId = catalog.Reference.Id;

            // The starting record is written outside the try; if the logger throws here, the
            // action never runs and no error record follows.
            _logger.AddEventRecord(
                EventKind.RightsForCatalogChangingStarting,
                new string[] { roleName, catalogName },
                catalog.ObjectId,
                catalog.TypeId,
                projectDescriptorCatalogId);

            try
            {
                // A null action throws here, inside the try, so it is logged as an error and
                // rethrown like any failure of the action itself.
                action.Invoke();

                // Because this write is inside the try, an exception from the logger here is also
                // caught and reported as an error record, even though the action has already run.
                _logger.AddEventRecord(
                    EventKind.RightsForCatalogChangingFinishedSuccessfully,
                    new string[] { roleName, catalogName },
                    catalog.ObjectId,
                    catalog.TypeId,
                    projectDescriptorCatalogId);
            }
            catch (Exception exception)
            {
                // The error record adds the exception message as a third argument after the role
                // and catalog names.
                _logger.AddErrorRecord(
                    EventKind.RightsForCatalogChangingFinishedWithError,
                    new string[] { roleName, catalogName, exception.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    projectDescriptorCatalogId);

                // A bare throw rethrows the same exception with its original stack trace, so
                // logging never hides the failure from the caller.
                throw;
            }
        }

        /// <summary>
        /// Follows LogRightAdding step for step, including the starting record, and differs only in
        /// the three event kinds it writes.
        /// </summary>
        public void LogRightRemoving(Action action, IViewpointCatalog catalog, IRole role)
        {
            var catalogName = catalog.Name;
            var roleName = role.Name;
            var projectDescriptorCatalogId = catalog.Reference.Id;

            _logger.AddEventRecord(
                EventKind.RightsForCatalogRemovingStarting,
                new string[] { roleName, catalogName },
                catalog.ObjectId,
                catalog.TypeId,
                projectDescriptorCatalogId);

            try
            {
                action.Invoke();

                _logger.AddEventRecord(
                    EventKind.RightsForCatalogRemovingFinishedSuccessfully,
                    new string[] { roleName, catalogName },
                    catalog.ObjectId,
                    catalog.TypeId,
                    projectDescriptorCatalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.RightsForCatalogRemovingFinishedWithError,
                    new string[] { roleName, catalogName, exception.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    projectDescriptorCatalogId);

                throw;
            }
        }

        public void LogRightSetting(Action action, IViewpointCatalog catalog, IRole role, RightLevel rightLevel)
        {
            var catalogName = catalog.Name;
            var roleName = role.Name;
            var projectDescriptorCatalogId = catalog.Reference.Id;
            // The display name is resolved before the try, so a failure here is not logged; unlike
            // adding and removing, setting writes no starting record, only the outcome.
            var rightLevelDisplayName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);

            try
            {
                action.Invoke();

                // Arguments are role, right level display name and catalog; the error record
                // appends the exception message as a fourth.
                _logger.AddEventRecord(
                    EventKind.RightsForCatalogSettingFinishedSuccessfully,
                    new string[] { roleName, rightLevelDisplayName, catalogName },
                    catalog.ObjectId,
                    catalog.TypeId,
                    projectDescriptorCatalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.RightsForCatalogSettingFinishedWithError,
                    new string[] { roleName, rightLevelDisplayName, catalogName, exception.Message },
                    catalog.ObjectId,
                    catalog.TypeId,
                    projectDescriptorCatalogId);

                throw;
            }
        }

        public void LogConceptRightAdded(Action action, IViewpointCatalog viewpointCatalog, IConcept concept)
        {
            var viewpointCatalogName = viewpointCatalog.Name;
            var conceptName = concept.Name;
            var viewpointCatalogId = viewpointCatalog.Reference.Id;

            try
            {
                action.Invoke();

                _logger.AddEventRecord(
                    EventKind.ConceptRightForCatalogAdded,
                    new string[] { viewpointCatalogName, conceptName },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);
            }
            catch (Exception exception)
            {
                // The error record lists the concept name before the catalog name, the reverse of
                // the success record, followed by the exception message.
                _logger.AddErrorRecord(
                    EventKind.ConceptRightForCatalogAddingWithError,
                    new string[] { conceptName, viewpointCatalogName, exception.Message },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);

                throw;
            }
        }

        public void LogConceptRightRemoved(Action action, IViewpointCatalog viewpointCatalog, IConcept concept)
        {
            var viewpointCatalogName = viewpointCatalog.Name;
            var conceptName = concept.Name;
            var viewpointCatalogId = viewpointCatalog.Reference.Id;

            try
            {
                action.Invoke();

                _logger.AddEventRecord(
                    EventKind.ConceptRightForCatalogRemoved,
                    new string[] { viewpointCatalogName, conceptName },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);
            }
            catch (Exception exception)
            {
                // Same argument order as the adding error: concept name, catalog name, then the
                // exception message.
                _logger.AddErrorRecord(
                    EventKind.ConceptRightForCatalogRemovingWithError,
                    new string[] { conceptName, viewpointCatalogName, exception.Message },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);

                throw;
            }
        }

        public void LogConceptRightOverriding(Action action, IViewpointCatalog viewpointCatalog, IConcept concept, IRole role, bool newValue)
        {
            var viewpointCatalogName = viewpointCatalog.Name;
            var conceptName = concept.Name;
            var roleName = role.Name;
            var viewpointCatalogId = viewpointCatalog.Reference.Id;

            try
            {
                action.Invoke();

                // newValue selects the pair of event kinds: true gives the overridden kind and its
                // overriding-error counterpart, false the returned kind and its returning-error
                // counterpart. For example, newValue false with a successful action writes
                // ConceptRightForCatalogReturned.
                _logger.AddEventRecord(
                    newValue ? EventKind.ConceptRightForCatalogOverridden : EventKind.ConceptRightForCatalogReturned,
                    new string[] { roleName, conceptName, viewpointCatalogName },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    newValue ? EventKind.ConceptRightForCatalogOverridingWithError : EventKind.ConceptRightForCatalogReturningWithError,
                    new string[] { roleName, conceptName, viewpointCatalogName, exception.Message },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);

                throw;
            }
        }

        public void LogConceptRightSetting(Action action, IViewpointCatalog viewpointCatalog, IConcept concept, IRole role, RightLevel rightLevel)
        {
            var viewpointCatalogName = viewpointCatalog.Name;
            var conceptName = concept.Name;
            var roleName = role.Name;
            var viewpointCatalogId = viewpointCatalog.Reference.Id;
            var rightLevelDisplayName = AccessControlLogger.GetRightLevelDisplayName(rightLevel);

            try
            {
                action.Invoke();

                // Arguments are role, right level display name, concept and catalog; the error
                // record appends the exception message as a fifth.
                _logger.AddEventRecord(
                    EventKind.ConceptRightForCatalogSettingSuccessfully,
                    new string[] { roleName, rightLevelDisplayName, conceptName, viewpointCatalogName },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.ConceptRightForCatalogSettingingWithError,
                    new string[] { roleName, rightLevelDisplayName, conceptName, viewpointCatalogName, exception.Message },
                    viewpointCatalog.ObjectId,
                    viewpointCatalog.TypeId,
                    viewpointCatalogId);

                throw;
            }
        }
    }
}
