// Stand-in for the catalogue engine: the tree view of the event log. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView
{
    public class EventLogTree : Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.CoreTree
    {
    }
}
