/*
 * Runs the creating and deleting of element factory tables through EventLogger.Log, which writes a
 * success record, or an error record on an exception and then rethrows; each record carries the id
 * of the factory group's structure item reference and the group's name.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the creating and deleting of element factory tables under the name of the factory's
    /// group and the id of the group's reference.
    /// </summary>
    public class ElementFactoryTableLogger
    {
        private readonly EventLogger _logger;

        public ElementFactoryTableLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public IElementFactoryTable LogCreating(Func<IElementFactoryTable> creatingFunc, IElementFactory elementFactory)
        {
            // The item is null, so the success record takes the created table's ids and appends
            // its name when it has one.
            return _logger.Log(creatingFunc, EventKind.ElementFactoryTableCreatedSuccessfully, EventKind.ElementFactoryTableCreationFailed,
                null, elementFactory.Group.StructureItemReference.Id, elementFactory.Group.Name);
        }

        public void LogDeleting(Action deletingAction, IElementFactoryTable elementFactoryTable)
        {
            // The group is read before the deleting action runs.
            var group = elementFactoryTable.ElementFactory.Group;
            _logger.Log(deletingAction, EventKind.ElementFactoryTableRemovedSuccessfully, EventKind.ElementFactoryTableRemovingFailed,
                elementFactoryTable, group.StructureItemReference.Id, group.Name);
        }
    }
}
