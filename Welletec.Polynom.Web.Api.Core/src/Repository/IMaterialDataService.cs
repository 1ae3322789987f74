/*
 * Declares material queries and creation: a request-driven list of elements, a path of named
 * objects, and creation from an ICreateMaterial request that returns an element.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The material data service of one user's API context.
/// </summary>
public interface IMaterialDataService : IDataService
{
    Task<List<IElement>> GetMaterialsAsync(IGetMaterialRequest request, CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetMaterialsPathAsync(CancellationToken cancellationToken = default);

    Task<IElement> CreateAsync(ICreateMaterial request, CancellationToken cancellationToken = default);
}
