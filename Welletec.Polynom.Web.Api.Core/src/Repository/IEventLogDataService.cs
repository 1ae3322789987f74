/*
 * Declares reads over a three-level event log: a root, session record groups, transaction record
 * groups under a parent, and event records under a parent. It also has single-item lookups and
 * Clear.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The event log data service of one user's API context.
/// </summary>
public interface IEventLogDataService : IDataService
{
    Task<IEventLogRoot> Root(CancellationToken cancellationToken);

    Task<ISessionRecordsGroup> GetSessionRecordGroup(IIdentifiableObject identifier, CancellationToken cancellationToken);

    Task<ITransactionRecordsGroup> GetTransactionRecordGroup(IIdentifiableObject identifier, CancellationToken cancellationToken);

    Task<IEventRecord> GetEventRecord(IIdentifiableObject identifier, CancellationToken cancellationToken);

    Task<List<ISessionRecordsGroup>> SessionRecords(CancellationToken cancellationToken);

    Task<List<ITransactionRecordsGroup>> TransactionRecords(IIdentifiableObject parent, CancellationToken cancellationToken);

    Task<List<IEventRecord>> EventRecords(IIdentifiableObject parent, CancellationToken cancellationToken);

    /// <summary>
    /// Clear is the only member that returns no value and the only one whose token has a default.
    /// </summary>
    Task Clear(CancellationToken cancellationToken = default);
}
