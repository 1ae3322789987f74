// Stand-in for the catalogue engine: the finish event of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IFinishEvent : IBusinessProcessItem
    {
    }
}
