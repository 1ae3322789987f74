/*
 * Requests the product kits snapshot from the SSO service and deserializes the JSON response into
 * a DTO, turning an error status into an exception.
 */
using System.Net.Http.Json;
using Welletec.Common.Web.DataModels;
using Welletec.Polynom.Web.Sso.ApiClients.Interface;

namespace Welletec.Polynom.Web.Sso.ApiClients
{
    public class ProductsKitsApiClient : IProductsKitsApiClient
    {
        private readonly HttpClient _httpClient;

        public ProductsKitsApiClient(
            HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public async Task<ProductsKitsSnapshotDto> GetProductsKitSnapshot(CancellationToken cancellationToken = default)
        {
            // Posts with no request body.
            using var response = await _httpClient.PostAsync("/api/products-kits/get-snapshot", null, cancellationToken);
            // A non-success status throws InvalidOperationException. Its message is a fixed text
            // followed by the response body, so the server's error text is carried along.
            if (!response.IsSuccessStatusCode)
            {
                var error = await response.Content.ReadAsStringAsync(cancellationToken);
                throw new InvalidOperationException("Не удалось получить список комплектов продуктов." + Environment.NewLine + error);
            }
            // A JSON null body yields a new empty DTO instead of null.
            return await response.Content.ReadFromJsonAsync<ProductsKitsSnapshotDto>(cancellationToken) ?? new ProductsKitsSnapshotDto();
        }
    }
}
