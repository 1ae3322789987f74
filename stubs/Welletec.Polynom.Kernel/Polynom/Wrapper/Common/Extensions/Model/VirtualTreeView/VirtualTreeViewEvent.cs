// Stand-in for the catalogue engine: the event of a change below an element of a tree view. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    /// <summary>
    /// Emitted by a tree when the children of <see cref="Element"/> change.
    /// </summary>
    public class VirtualTreeViewEvent : Event
    {
        public VirtualTreeViewEvent(TreeElement element)
        {
            Element = element;
        }

        public TreeElement Element { get; }
    }
}
