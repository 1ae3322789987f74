using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The element data service of one user's API context.
/// </summary>
public interface IElementDataService : ILocateableDataService<IElement>
{
    Task<IElement> CreateWithValuesAsync(ICreateElementWithValuesRequest request, CancellationToken cancellationToken = default);
}
