// Stand-in for the catalogue engine: a sequence flow of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface ISequenceFlow : IBusinessProcessItem
    {
    }
}
