// Stand-in for the catalogue engine: the definition of a user task of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IUserTaskDefinition : IBusinessProcessItemDefinition, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName
    {
    }
}
