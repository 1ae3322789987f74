using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property owner data service of one user's API context.
/// </summary>
public interface IPropertyOwnerDataService : IDataService
{
    Task<ISetPropertyValuesResponse> SetPropertyValuesAsync(ISetPropertyValuesRequest request, CancellationToken cancellationToken = default);
}
