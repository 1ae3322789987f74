// Stand-in for the catalogue engine: what the event log tree is filtered by. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView
{
    /// <summary>
    /// What the event log tree is filtered by: a text and a time span, each of them optional.
    /// </summary>
    public class EventLogTreeViewFilterInformation
    {
        public string Text { get; set; }

        public DateTime? From { get; set; }

        public DateTime? To { get; set; }
    }
}
