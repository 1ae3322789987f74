// Stand-in for the catalogue engine: a command of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands
{
    public interface IBusinessProcessCommand
    {
    }
}
