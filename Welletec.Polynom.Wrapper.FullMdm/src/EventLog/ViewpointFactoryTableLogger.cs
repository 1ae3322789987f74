/*
 * Logs the creation and deletion of viewpoint factory tables around a caller-supplied delegate,
 * writing a success or error record through the shared EventLogger and rethrowing any exception.
 * Records carry the element factory group's name and the reference id of that group's parent
 * catalog. Creation reaches the group through the row passed in; deletion reaches it through the
 * table's own ElementFactoryTableRow.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class ViewpointFactoryTableLogger
    {
        private readonly EventLogger _logger;


        public ViewpointFactoryTableLogger(EventLogger logger)
        {
            _logger = logger;
        }


        /// <summary>
        /// The catalog id comes from the element factory group's parent catalog reference, as in
        /// deletion.
        /// </summary>
        public IViewpointFactoryTable LogCreating(Func<IViewpointFactoryTable> creatingFunc, IElementFactoryTableRow elementFactoryTableRow)
        {
            var referenceId = elementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.ParentCatalog.Reference.Id;
            // Both values are read before the try, so a break in this navigation chain throws
            // without any record being written.
            var elementFactoryGroupName = elementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.Name;

            try
            {
                var viewpointFactoryTable = creatingFunc();

                _logger.AddEventRecord(
                    EventKind.ElementFactoryTableCreatedSuccessfully,
                    new[] { elementFactoryGroupName },
                    objectId: viewpointFactoryTable.ObjectId,
                    typeId: viewpointFactoryTable.TypeId,
                    viewpointCatalogId: referenceId);

                // The table is returned only after its success record is written; if that write
                // throws, the catch logs a creation error and the caller never receives the table.
                return viewpointFactoryTable;
            }
            catch (Exception exception)
            {
                // Creation failed, so there is no table object; the error record carries only the
                // group name, the message and the catalog id, with no object or type id.
                _logger.AddErrorRecord(
                    EventKind.ElementFactoryTableCreationFailed,
                    new[] { elementFactoryGroupName, exception.Message },
                    viewpointCatalogId: referenceId);

                throw;
            }
        }

        public void LogDeleting(Action deletingAction, IViewpointFactoryTable viewpointFactoryTable)
        {
            var referenceId = GetReferenceId(viewpointFactoryTable);
            // Read before the delegate runs, so both records use the values as they were before
            // deletion.
            var elementFactoryGroupName = viewpointFactoryTable.ElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.Name;

            try
            {
                deletingAction();

                // ObjectId and TypeId are read from the table object after the delegate has run.
                _logger.AddEventRecord(
                    EventKind.ElementFactoryTableRemovedSuccessfully,
                    new[] { elementFactoryGroupName },
                    objectId: viewpointFactoryTable.ObjectId,
                    typeId: viewpointFactoryTable.TypeId,
                    viewpointCatalogId: referenceId);
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.ElementFactoryTableRemovingFailed,
                    new[] { elementFactoryGroupName, exception.Message },
                    objectId: viewpointFactoryTable.ObjectId,
                    typeId: viewpointFactoryTable.TypeId,
                    viewpointCatalogId: referenceId);

                throw;
            }
        }


        private Guid GetReferenceId(IViewpointFactoryTable viewpointFactoryTable)
        {
            // Walks from the table to its element factory table row, then the element factory
            // table, the element factory, its group and the group's parent catalog. LogDeleting
            // calls this before its try, so an exception here is not logged.
            return viewpointFactoryTable.ElementFactoryTableRow.ElementFactoryTable.ElementFactory.Group.ParentCatalog.Reference.Id;
        }
    }
}
