// Stand-in for the catalogue engine: the start event of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IStartEvent : IBusinessProcessItem
    {
    }
}
