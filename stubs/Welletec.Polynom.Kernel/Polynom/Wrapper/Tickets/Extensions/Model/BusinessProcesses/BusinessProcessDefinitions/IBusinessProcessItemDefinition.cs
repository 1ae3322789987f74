// Stand-in for the catalogue engine: the definition of an item of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IBusinessProcessItemDefinition
    {
    }
}
