/*
 * Declares a business process context tied to a structure item and a business process.
 * SetStructureItem changes the item and takes two flags for rebuilding execution and approving,
 * comparable to the reset flags on ITicket.SetStructureItemLocation.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITicketStructureItemContext : IBusinessProcessContext
    {
        [MetaMemberType(MemberTypes.Role)]
        IStructureItem StructureItem { get; }

        [MetaMemberType(MemberTypes.Role)]
        IBusinessProcess BusinessProcess { get; }

        new Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext WrapperTicketStructureItemContext { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void SetStructureItem(IStructureItem value, bool rebuildExecution, bool rebuildApproving);
    }
}
