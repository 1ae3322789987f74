// Stand-in for the catalogue engine: a stored context storage of a structure item's tickets. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface ITicketStructureItemContextStorageStored : IModelObject
    {
        IStructureItem StructureItem { get; }
    }
}
