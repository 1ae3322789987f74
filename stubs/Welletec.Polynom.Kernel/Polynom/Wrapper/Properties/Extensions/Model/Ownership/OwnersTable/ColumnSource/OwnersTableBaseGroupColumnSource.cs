// Stand-in for the catalogue engine: OwnersTableBaseGroupColumnSource, the columns of an owners table taken from the concepts of a group or given concepts (Ownership.OwnersTable.ColumnSource). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ColumnSource
{
    public class OwnersTableBaseGroupColumnSource : IOwnersTableColumnSource
    {
        public OwnersTableBaseGroupColumnSource(ISubscriptionsManager subscriptionsManager, IConceptAppointer conceptAppointer, IList<IConcept> concepts, TableOptions options)
        {
        }
    }
}
