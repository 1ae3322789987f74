// Stand-in for the catalogue engine: OwnersTableMemberRowSource, the rows of an owners table taken from the members of a group (Ownership.OwnersTable.RowSource). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.RowSource
{
    public class OwnersTableMemberRowSource : IOwnersTableRowSource
    {
        private readonly Func<IModelCollection<IModelObject>> _items;

        public OwnersTableMemberRowSource(ISubscriptionsManager subscriptionsManager, IConceptAppointer conceptAppointer, Func<IModelCollection<IModelObject>> items)
        {
            _items = items;
        }

        public OwnersTableMemberRowSource(ISubscriptionsManager subscriptionsManager, IList<IConcept> concepts, Func<IModelCollection<IModelObject>> items)
        {
            _items = items;
        }

        /// <summary> The members that own properties, read from the group each time. </summary>
        public IModelCollection<IPropertyOwner> Items
        {
            get
            {
                var items = new ModelCollection<IPropertyOwner>(null);
                items.Assign(_items().OfType<IPropertyOwner>());
                return items;
            }
        }
    }
}
