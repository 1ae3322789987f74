// Stand-in for the catalogue engine: the tree view of the event log. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView
{
    /// <summary>
    /// The event log of a storage as a tree, filtered by a text and a time span.
    /// </summary>
    public class EventLogTree : CoreTree
    {
        public EventLogTree(IEventLogRecordsModelRegistry registry, ISubscriptionsManager subscriptionsManager, IPropertiesModelRegistry propertiesModelRegistry)
        {
            RootNode = new TreeElement(this, null, registry.EventLogRoot, null, 0, null);
            AddGroups(RootNode, registry.EventLogRoot.Children);
        }

        /// <summary> Below a group of records: the groups in it, each with what is in it, then its records. </summary>
        private void AddGroups(TreeElement parent, IEnumerable<IRecordsGroup> groups)
        {
            foreach (var group in groups)
            {
                var element = new TreeElement(this, parent, group, null, 0, null);
                AddGroups(element, group.Children.Concat<IRecordsGroup>((group as ISessionRecordsGroup)?.TransactionRecordsGroups ?? Enumerable.Empty<IRecordsGroup>()));
                foreach (var record in group.EventRecords)
                {
                    new TreeElement(this, element, record, record.Message, 0, null);
                }
            }
        }

        public EventLogTreeFilter EventLogFilter => (EventLogTreeFilter)Filter;

        protected override TreeFilter CreateFilter()
        {
            return new EventLogTreeFilter(this);
        }
    }
}
