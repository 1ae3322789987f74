/*
 * Serves the storage event log as a set of read actions plus one that empties it, all versioned
 * POSTs that need an authorized caller. Each action awaits GetApi, takes the event-log data
 * service from the result and returns what that service gives without change. A client reads the
 * log top-down, from the root and the session groups, through transaction groups, to single event
 * records.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The event log of the storage: its sessions, their transactions and the records of the changes.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class EventLogController : WebApiControllerBase
{
    public EventLogController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("Clear")]
    public async Task Clear(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // No identifier is passed, so the data service alone decides the scope of what is cleared.
        await api.GetEventLogDataService().Clear(cancellationToken);
    }

    [HttpPost("GetEventRecord")]
    public async Task<IEventRecord> GetEventRecord(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Fetches a single record by identifier; the list form is GetEventRecords.
        return await api.GetEventLogDataService().GetEventRecord(request, cancellationToken);
    }

    /// <summary>
    /// The records of the transaction the request names.
    /// </summary>
    [HttpPost("GetEventRecords")]
    public async Task<List<IEventRecord>> GetEventRecords(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The service method here is named EventRecords, without the Get of the route; the other
        // list calls in this controller follow the same split between route name and service name.
        return await api.GetEventLogDataService().EventRecords(request, cancellationToken);
    }

    [HttpPost("GetRoot")]
    public async Task<IEventLogRoot> GetRoot(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetEventLogDataService().Root(cancellationToken);
    }

    [HttpPost("GetSessionRecords")]
    public async Task<List<ISessionRecordsGroup>> GetSessionRecords(CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes no identifier, unlike the transaction and event lists, so this is where a client
        // starts walking the log.
        return await api.GetEventLogDataService().SessionRecords(cancellationToken);
    }

    [HttpPost("GetSessionRecordsGroup")]
    public async Task<ISessionRecordsGroup> GetSessionRecordsGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns one session group by identifier; GetTransactionRecordsGroup below does the same
        // one level down, and both service names drop the s that the route names carry.
        return await api.GetEventLogDataService().GetSessionRecordGroup(request, cancellationToken);
    }

    /// <summary>
    /// The transactions of the session the request names.
    /// </summary>
    [HttpPost("GetTransactionRecords")]
    public async Task<List<ITransactionRecordsGroup>> GetTransactionRecords(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetEventLogDataService().TransactionRecords(request, cancellationToken);
    }

    [HttpPost("GetTransactionRecordsGroup")]
    public async Task<ITransactionRecordsGroup> GetTransactionRecordsGroup(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetEventLogDataService().GetTransactionRecordGroup(request, cancellationToken);
    }
}
