// Stand-in for the catalogue engine: OwnersTableBaseGroupColumnSource, the columns of an owners table taken from the concepts of a group or given concepts (Ownership.OwnersTable.ColumnSource). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ColumnSource
{
    public class OwnersTableBaseGroupColumnSource : IOwnersTableColumnSource
    {
        private readonly IConceptAppointer _conceptAppointer;
        private readonly IList<IConcept> _concepts;

        public OwnersTableBaseGroupColumnSource(ISubscriptionsManager subscriptionsManager, IConceptAppointer conceptAppointer, IList<IConcept> concepts, TableOptions options)
        {
            _conceptAppointer = conceptAppointer;
            _concepts = concepts;
        }

        /// <summary> The property sources of the given concepts, or else of the concepts the group appoints, read each time. </summary>
        public IEnumerable<IContractPropertySource> PropertyQualifiers =>
            (_concepts ?? _conceptAppointer.EffectiveAppointedConcepts.Select(appointed => appointed.Concept).ToList()).SelectMany(concept => concept.ContractPropertySources);
    }
}
