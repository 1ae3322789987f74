// Stand-in for the catalogue engine: the context of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcessContext
    {
    }
}
