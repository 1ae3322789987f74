// Stand-in for the catalogue engine: a gateway of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IGateway : IBusinessProcessItem
    {
    }
}
