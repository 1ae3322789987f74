/*
 * Contract for fetching the product kits snapshot; the token defaults to none.
 */
using Welletec.Common.Web.DataModels;

namespace Welletec.Polynom.Web.Sso.ApiClients.Interface
{
    public interface IProductsKitsApiClient
    {
        Task<ProductsKitsSnapshotDto> GetProductsKitSnapshot(CancellationToken cancellationToken = default);
    }
}
