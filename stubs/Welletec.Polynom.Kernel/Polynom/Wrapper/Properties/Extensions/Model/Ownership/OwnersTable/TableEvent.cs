// Stand-in for the catalogue engine: TableEvent, the event an owners table emits when its rows change. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public class TableEvent : Event
    {
        public TableEvent(TableEventReason reason, object table)
        {
            Reason = reason;
            Table = table;
        }

        public TableEventReason Reason { get; }

        public object Table { get; }

        /// <summary> The rows added, for <see cref="TableEventReason.RowsAdded"/>. </summary>
        public IList<ITableRow> AddedRows { get; set; }
    }
}
