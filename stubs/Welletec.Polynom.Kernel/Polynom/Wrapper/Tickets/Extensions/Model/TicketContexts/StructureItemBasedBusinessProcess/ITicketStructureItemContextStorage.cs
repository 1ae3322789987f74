// Stand-in for the catalogue engine: the accountable users and approvement stages set on a structure item for its tickets. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface ITicketStructureItemContextStorage : IModelObject, IConceptAppointer, IAccountableSecurityElementsContainerOwner
    {
        IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

        IModelCollection<IApprovementStage> ApprovementStages { get; }

        bool CanEditBusinessProcess { get; set; }

        IModelCollection<IConcept> Concepts { get; }

        IAccountableSecurityElementsContainer Container { get; }

        IApprovementStage CreateApprovementStage(string name);

        IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }

        IStructureItem InheritedFrom { get; }

        bool IsOverriden { get; set; }

        bool IsReverseOrder { get; set; }

        bool IsRoot { get; }

        IStructureItem StructureItem { get; }

        IModelCollection<IConceptAppointer> SubAppointers { get; }

        IConceptAppointer SuperAppointer { get; }
    }
}
