// Stand-in for the catalogue engine: the registry of the tickets model. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketsModelRegistry : IModelRegistry
    {
        ICommonModelRegistry CommonModelRegistry { get; }

        bool IsLaneApproving(ILaneDefinition laneDefinition);

        bool IsLaneExecution(ILaneDefinition laneDefinition);

        bool IsLaneFinish(ILaneDefinition laneDefinition);

        bool IsLaneInitiation(ILaneDefinition laneDefinition);

        IPropertyDefinition NumberPropertyDefinition { get; }

        IPropertyDefinition PlannedDateOfCompletionPropertyDefinition { get; }

        IPropertiesModelRegistry PropertiesModelRegistry { get; }

        IConcept TicketConcept { get; }

        IPropertyDefinition TicketCurrentAccountableUserPropertyDefinition { get; }

        IPropertyDefinition TicketInitiatorPropertyDefinition { get; }

        IPropertyDefinition TicketNaturePropertyDefinition { get; }

        IPropertyDefinition TicketPriorityPropertyDefinition { get; }

        ITicketsManager TicketsManager { get; }

        IPropertyDefinition TicketStatusPropertyDefinition { get; }
    }
}
