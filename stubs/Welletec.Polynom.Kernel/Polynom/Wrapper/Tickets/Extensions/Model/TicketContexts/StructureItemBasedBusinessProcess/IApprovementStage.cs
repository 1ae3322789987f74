// Stand-in for the catalogue engine: a stage of an approval. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface IApprovementStage
    {
    }
}
