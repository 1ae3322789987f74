/*
 * Logs the creating and deleting of factory table rows through EventLogger. The owning group's
 * name is the only part, and the id of the group's structure item reference is the record's
 * reference.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the creating and deleting of element factory table rows under the name of the factory's
    /// group and the id of the group's reference.
    /// </summary>
    public class ElementFactoryTableRowLogger
    {
        private readonly EventLogger _logger;

        public ElementFactoryTableRowLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public IElementFactoryTableRow LogCreating(Func<IElementFactoryTableRow> creatingFunc, IElementFactoryTable elementFactoryTable)
        {
            // The group is looked up before creatingFunc runs, so a null link on the way to it
            // throws before any row is made or any record is written.
            var group = elementFactoryTable.ElementFactory.Group;
            // With a null item, success uses the new row's ids and appends its name, giving parts
            // [group name, row name]. Failure writes zero ids.
            return _logger.Log(creatingFunc, EventKind.ElementFactoryTableRowCreatedSuccessfully, EventKind.ElementFactoryTableRowCreationFailed,
                null, group.StructureItemReference.Id, group.Name);
        }

        public void LogDeleting(Action deletingAction, IElementFactoryTableRow elementFactoryTableRow)
        {
            var group = elementFactoryTableRow.ElementFactoryTable.ElementFactory.Group;
            _logger.Log(deletingAction, EventKind.ElementFactoryTableRowRemovedSuccessfully, EventKind.ElementFactoryTableRowRemovingFailed,
                elementFactoryTableRow, group.StructureItemReference.Id, group.Name);
        }
    }
}
