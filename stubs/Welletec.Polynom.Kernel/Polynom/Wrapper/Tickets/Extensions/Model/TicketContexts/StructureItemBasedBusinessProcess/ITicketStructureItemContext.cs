// Stand-in for the catalogue engine: the structure item a ticket's business process is based on. Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface ITicketStructureItemContext : IBusinessProcessContext
    {
        IBusinessProcess BusinessProcess { get; }

        void SetStructureItem(IStructureItem structureItem, bool rebuildExecution, bool rebuildApproving);

        IStructureItem StructureItem { get; }
    }
}
