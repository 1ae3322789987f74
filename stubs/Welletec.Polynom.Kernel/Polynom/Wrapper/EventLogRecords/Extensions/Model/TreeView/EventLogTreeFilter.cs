// Stand-in for the catalogue engine: the filter of the event log tree. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView
{
    /// <summary>
    /// Filters the event log tree by a text and a time span.
    /// </summary>
    public class EventLogTreeFilter : CoreTreeFilter
    {
        public EventLogTreeFilter(CoreTree tree)
            : base(tree)
        {
        }

        public DateTime? From { get; private set; }

        public DateTime? To { get; private set; }

        public void Filter(EventLogTreeViewFilterInformation information)
        {
            From = information.From;
            To = information.To;
            Filter(information.Text, TreeFilterOptions.None);
        }
    }
}
