// Stand-in for the catalogue engine: an item of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcessItem
    {
    }
}
