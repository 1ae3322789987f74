/*
 * Logs the creation and deletion of viewpoint factory table rows around a caller-supplied
 * delegate, writing a success or error record through the shared EventLogger and rethrowing any
 * exception. Records carry the element factory group's name and the reference id of that group's
 * parent catalog. That group is reached from the owning viewpoint factory table: passed in
 * directly on creation, and taken from the row's ViewpointFactoryTable on deletion.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class ViewpointFactoryTableRowLogger
    {
        private readonly EventLogger _logger;


        public ViewpointFactoryTableRowLogger(EventLogger logger)
        {
            _logger = logger;
        }


        public IViewpointFactoryTableRow LogCreating(Func<IViewpointFactoryTableRow> creatingFunc, IViewpointFactoryTable viewpointFactoryTable)
        {
            var referenceId = viewpointFactoryTable.ElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.ParentCatalog.Reference.Id;
            // Read before the try, so a break in this chain throws without a record, and the error
            // path can still use both values.
            var elementFactoryGroupName = viewpointFactoryTable.ElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.Name;

            try
            {
                var viewpointFactoryTableRow = creatingFunc();

                _logger.AddEventRecord(
                    EventKind.ElementFactoryTableRowCreatedSuccessfully,
                    new[] { elementFactoryGroupName },
                    objectId: viewpointFactoryTableRow.ObjectId,
                    typeId: viewpointFactoryTableRow.TypeId,
                    viewpointCatalogId: referenceId);

                // The row is returned only after the success record is written; if that write
                // throws, a creation error is logged and rethrown instead.
                return viewpointFactoryTableRow;
            }
            catch (Exception exception)
            {
                // No row exists after a failed creation, so the error record has no object or type
                // id, only the group name, the message and the catalog id.
                _logger.AddErrorRecord(
                    EventKind.ElementFactoryTableRowCreationFailed,
                    new[] { elementFactoryGroupName, exception.Message },
                    viewpointCatalogId: referenceId);

                throw;
            }
        }

        public void LogDeleting(Action deletingAction, IViewpointFactoryTableRow viewpointFactoryTableRow)
        {
            var referenceId = GetReferenceId(viewpointFactoryTableRow);
            // Read before the delegate runs, so the records name the group as it was before
            // deletion; ObjectId and TypeId come from the row object afterwards.
            var elementFactoryGroupName = viewpointFactoryTableRow.ViewpointFactoryTable.ElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.Name;

            try
            {
                deletingAction();

                _logger.AddEventRecord(
                    EventKind.ElementFactoryTableRowRemovedSuccessfully,
                    new[] { elementFactoryGroupName },
                    objectId: viewpointFactoryTableRow.ObjectId,
                    typeId: viewpointFactoryTableRow.TypeId,
                    viewpointCatalogId: referenceId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.ElementFactoryTableRowRemovingFailed,
                    new[] { elementFactoryGroupName, exception.Message },
                    objectId: viewpointFactoryTableRow.ObjectId,
                    typeId: viewpointFactoryTableRow.TypeId,
                    viewpointCatalogId: referenceId);

                throw;
            }
        }


        private Guid GetReferenceId(IViewpointFactoryTableRow viewpointFactoryTableRow)
        {
            // Goes one level further than the table logger's chain, starting at the row's owning
            // ViewpointFactoryTable; it runs before LogDeleting's try, so an exception here is not
            // logged.
            return viewpointFactoryTableRow.ViewpointFactoryTable.ElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.ParentCatalog.Reference.Id;
        }
    }
}
