/*
 * Assortment operations of one user's context: listing elements by material, getting a path, and
 * creating an assortment element.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The assortment data service of one user's API context.
/// </summary>
public interface IAssortmentDataService : IDataService
{
    Task<List<IElement>> GetByMaterialAsync(IGetAssortmentRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes no request argument, unlike the other two methods.
    /// </summary>
    Task<List<INamedObject>> GetPathAsync(CancellationToken cancellationToken = default);

    Task<IElement> CreateAssortmentAsync(ICreateAssortmentRequest request, CancellationToken cancellationToken = default);
}
