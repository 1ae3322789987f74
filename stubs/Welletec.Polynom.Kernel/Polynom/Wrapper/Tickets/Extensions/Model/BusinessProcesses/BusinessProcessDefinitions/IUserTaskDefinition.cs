// Stand-in for the catalogue engine: the definition of a user task of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Tickets;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IUserTaskDefinition : IBusinessProcessItemDefinition, IAbleToHaveName
    {
        int InputCommandIconCode { get; }

        string InputCommandName { get; }

        string InputEventHeaderFoundation { get; }

        string InputNotificationHeader { get; }

        TicketStatus InputStatusValue { get; }
    }
}
