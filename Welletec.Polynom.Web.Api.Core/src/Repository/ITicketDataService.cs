/*
 * Declares the ticket lifecycle: a template for new tickets, creation, update, deletion and reads
 * by id. It also covers business process commands and their execution, revocation, approvement
 * stages and their users, reports to the administrator, history, search and comments. Tickets and
 * stages are addressed by plain integer ids. Comments are created from and edited through
 * identifiable objects but removed by an integer id.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The ticket data service of one user's API context.
/// </summary>
public interface ITicketDataService : IDataService
{
    Task<IPropertyOwnerResponse> GetTemplateAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// The read takes a type id besides the ticket id.
    /// </summary>
    Task<ITicket> GetByIdAsync(int ticketId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<IPropertyOwnerResponse> GetAdditionalPropertiesAsync(int ticketId, CancellationToken cancellationToken = default);

    Task<List<IBusinessProcessDisplayItem>> GetBusinessProcessDisplayItemsAsync(int ticketId, CancellationToken cancellationToken = default);

    Task<List<IBusinessProcessCommand>> BusinessProcessCommandsAsync(int ticketId, CancellationToken cancellationToken = default);

    /// <summary>
    /// The command is picked by its number and carries a note; the user id may be null.
    /// </summary>
    Task ExecuteBusinessProcessCommandAsync(int ticketId, int commandNumber, string note, int? userId, CancellationToken cancellationToken = default);

    Task RevokeAsync(int ticketId, string note, CancellationToken cancellationToken = default);

    /// <summary>
    /// Filters and sorts arrive as lists, together with a table type and the page values.
    /// </summary>
    Task<ITable> GetTableAsync(List<IColumnFilterData> filters, List<IColumnOrderData> sorts, TicketTableType type, int pageNumber, int pageSize, CancellationToken cancellationToken = default);

    Task<IAblePropertyValues> GetUniqueCellValuesAsync(IIdentifiableObject propertyQualifierId, CancellationToken cancellationToken = default);

    Task<ITicket> CreateAsync(ICreateTicketRequest request, CancellationToken cancellationToken = default);

    Task<ITicket> UpdateAsync(IUpdateTicketRequest request, CancellationToken cancellationToken = default);

    Task DeleteAsync(int ticketId, CancellationToken cancellationToken = default);

    Task<ITicket> AddApprovementStageAsync(int ticketId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Stages are addressed by their number within the ticket. Adding a stage returns a ticket,
    /// while removal returns nothing.
    /// </summary>
    Task RemoveApprovementStageAsync(int ticketId, int approvementStageNumber, CancellationToken cancellationToken = default);

    Task SetApprovementStageUserAsync(int ticketId, int approvementStageNumber, int userId, CancellationToken cancellationToken = default);

    Task ReportToAdministratorAsync(int ticketId, string note, CancellationToken cancellationToken = default);

    /// <summary>
    /// The two flags, systemEvents and usersComments, are passed alongside the ticket id to shape
    /// the returned messages.
    /// </summary>
    Task<List<ITicketMessage>> GetTicketHistoryAsync(int ticketId, bool systemEvents, bool usersComments, CancellationToken cancellationToken = default);

    /// <summary>
    /// Search takes page values but returns a plain list rather than a paginated one.
    /// </summary>
    Task<List<ITicketBaseInfo>> SearchAsync(string searchText, int pageNumber, int pageSize, CancellationToken cancellationToken = default);

    Task<ITicketMessage> CreateCommentAsync(IIdentifiableObject source, string text, CancellationToken cancellationToken = default);

    Task<ITicketMessage> EditCommentAsync(IIdentifiableObject ticketMessageIdentifier, string text, CancellationToken cancellationToken = default);

    Task RemoveCommentAsync(int ticketMessageId, CancellationToken cancellationToken = default);
}
