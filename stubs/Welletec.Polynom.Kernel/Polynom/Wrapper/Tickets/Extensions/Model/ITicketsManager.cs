// Stand-in for the catalogue engine: the manager of the tickets of a storage. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketsManager : IModelObject
    {
        IModelCollection<ITicket> AllTickets { get; }

        ITicketsCategory AllTicketsCategory { get; }

        ITicket CreateTicket(string structureItemLocation);

        ITicketMessage CreateTicketMessage(ITicketMessagesOwner owner, TicketMessageType messageType, string body, string headerStored, DateTime dateOfCreation, bool isEdited, IUser author);

        ITicketStructureItemContextStorage GetAccountableUsersSettingsFor(IStructureItem structureItem);

        ITicketsLog GetTicketsLog(IClassificationItem classificationItem);

        IModelCollection<ITicket> MyFinishedTickets { get; }

        ITicketsCategory MyFinishedTicketsCategory { get; }

        IModelCollection<ITicket> MyInactiveTickets { get; }

        ITicketsCategory MyInactiveTicketsCategory { get; }

        IModelCollection<ITicket> MyIncomingTickets { get; }

        ITicketsCategory MyIncomingTicketsCategory { get; }

        IModelCollection<ITicket> MyOutgoingTickets { get; }

        ITicketsCategory MyOutgoingTicketsCategory { get; }

        IModelCollection<ITicket> MyProcessedTickets { get; }

        ITicketsCategory MyProcessedTicketsCategory { get; }

        IModelCollection<ITicket> MyRelatedTickets { get; }

        ITicketsCategory MyRelatedTicketsCategory { get; }

        INumerator Numerator { get; }

        ITicketMigrationManager TicketMigrationManager { get; }
    }
}
