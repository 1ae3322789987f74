/*
 * Handles tickets through the ticket data service of the api object from GetApi, and ticket
 * full-text search through its TicketSearchService. Every action first awaits GetApi with the
 * request's cancellation token and then passes request fields on, usually an object id or ticket
 * id plus a note, user id or stage number; Create and Update hand over the whole request instead.
 * Replies are the service results as they are, and actions without a result send an empty success
 * reply once the service call completes. SetApprovementStageUser and RemoveApprovementStage
 * address a stage by ticket id plus stage number, while AddApprovementStage takes only the
 * ticket's ObjectId.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The tickets (requests to change the catalogue), their comments, approvals and business process.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class TicketController : WebApiControllerBase
{
    public TicketController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddApprovementStage")]
    public async Task<ITicket> AddApprovementStage(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only ObjectId is taken from the identifier request, and an ITicket is returned rather
        // than nothing.
        return await api.GetTicketDataService().AddApprovementStageAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("Create")]
    public async Task<ITicket> Create(ICreateTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTicketDataService().CreateAsync(request, cancellationToken);
    }

    [HttpPost("CreateComment")]
    public async Task<ITicketMessage> CreateComment(ICreateCommentTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Source and Text are the only fields used. UpdateComment posts the same request type but
        // calls EditCommentAsync.
        return await api.GetTicketDataService().CreateCommentAsync(request.Source, request.Text, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only ObjectId of IDeleteRequest is forwarded; no other field of it is used here.
        await api.GetTicketDataService().DeleteAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("ExecuteBusinessProcessCommand")]
    public async Task ExecuteBusinessProcessCommand(IExecuteBusinessProcessCommandTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The command number is passed on as given. GetBusinessProcessCommands lists the
        // IBusinessProcessCommand entries for a ticket id.
        await api.GetTicketDataService().ExecuteBusinessProcessCommandAsync(request.TicketId, request.CommandNumber, request.Note, request.UserId, cancellationToken);
    }

    [HttpPost("ExecuteSearch")]
    public async Task<IPaginatedList<ISearchResultTicket>> ExecuteSearch(IExecuteSearchTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Uses the api's TicketSearchService and returns a paged list.
        // SearchController.ExecuteTicketSearch takes the same request type but goes through the
        // ticket data service and returns a plain list.
        return await api.TicketSearchService.SearchAsync(request.SearchText, request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetAdditionalProperties")]
    public async Task<IPropertyOwnerContainer> GetAdditionalProperties(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTicketDataService().GetAdditionalPropertiesAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetBusinessProcessCommands")]
    public async Task<List<IBusinessProcessCommand>> GetBusinessProcessCommands(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTicketDataService().BusinessProcessCommandsAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetBusinessProcessDisplayItems")]
    public async Task<List<IBusinessProcessDisplayItem>> GetBusinessProcessDisplayItems(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTicketDataService().GetBusinessProcessDisplayItemsAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<ITicket> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Both ObjectId and TypeId are forwarded, unlike RoleController.GetById, which passes the
        // whole request.
        return await api.GetTicketDataService().GetByIdAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("GetHistory")]
    public async Task<List<ITicketMessage>> GetHistory(IGetHistoryTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The SystemEvents and UsersComments flags are passed through unchanged, and the service
        // applies them.
        return await api.GetTicketDataService().GetTicketHistoryAsync(request.ObjectId, request.SystemEvents, request.UsersComments, cancellationToken);
    }

    [HttpPost("GetTable")]
    public async Task<ITable> GetTable(IGetTableTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Filters, sorts, table type and paging all come from the request. Unlike
        // TableController.GetTable, the fields are picked out here rather than the whole request
        // being handed on.
        return await api.GetTicketDataService().GetTableAsync(request.Filters, request.Sorts, request.TicketTableType, request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetTemplate")]
    public async Task<IPropertyOwnerContainer> GetTemplate(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no request, so the template depends on no caller input.
        return await api.GetTicketDataService().GetTemplateAsync(cancellationToken);
    }

    [HttpPost("GetUniqueCellValues")]
    public async Task<IAblePropertyValues> GetUniqueCellValues(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike most actions here, the whole identifier request, not just ObjectId, goes to the
        // service.
        return await api.GetTicketDataService().GetUniqueCellValuesAsync(request, cancellationToken);
    }

    [HttpPost("RemoveApprovementStage")]
    public async Task RemoveApprovementStage(IRemoveApprovementStageTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // A stage is named by TicketId and ApprovementStageNumber; SetApprovementStageUser
        // addresses a stage the same way.
        await api.GetTicketDataService().RemoveApprovementStageAsync(request.TicketId, request.ApprovementStageNumber, cancellationToken);
    }

    [HttpPost("RemoveComment")]
    public async Task RemoveComment(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetTicketDataService().RemoveCommentAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("ReportToAdministrator")]
    public async Task ReportToAdministrator(IReportToAdministratorTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetTicketDataService().ReportToAdministratorAsync(request.TicketId, request.Note, cancellationToken);
    }

    [HttpPost("Revoke")]
    public async Task Revoke(IRevokeTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // ReportToAdministrator and Revoke take the same two fields, ticket id and note, and
        // differ only in the service method called.
        await api.GetTicketDataService().RevokeAsync(request.TicketId, request.Note, cancellationToken);
    }

    [HttpPost("SetApprovementStageUser")]
    public async Task SetApprovementStageUser(ISetApprovementStageUserTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetTicketDataService().SetApprovementStageUserAsync(request.TicketId, request.ApprovementStageNumber, request.UserId, cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<ITicket> Update(IUpdateTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Hands over the whole request, as Create does, and returns the ticket as an ITicket.
        return await api.GetTicketDataService().UpdateAsync(request, cancellationToken);
    }

    /// <summary>
    /// The request's source is the comment to change.
    /// </summary>
    [HttpPost("UpdateComment")]
    public async Task<ITicketMessage> UpdateComment(ICreateCommentTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTicketDataService().EditCommentAsync(request.Source, request.Text, cancellationToken);
    }
}
