using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// A data service that finds its objects by id.
/// </summary>
public interface IBaseDataService<TEntity> : IDataService<TEntity>
    where TEntity : class, IIdentifiableObject
{
    Task<TEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);
}
