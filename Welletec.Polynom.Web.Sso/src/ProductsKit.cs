/*
 * Wraps one product kit DTO, keeping its Id and Name, and looks up the kit's products by Id.
 */
using Welletec.Common.Web.DataModels;

namespace Welletec.Polynom.Web.Sso
{
    public class ProductsKit
    {
        private readonly List<ProductsKitProductDto> _products;

        public ProductsKit(ProductsKitDto data)
        {
            Id = data.Id;
            Name = data.Name;
            // A null product list becomes empty, so the lookups return null rather than throw.
            _products = data.Products ?? [];
        }

        public Guid Id { get; }
        public string Name { get; }

        #region Getters

        /// <summary>
        /// Linear search; when Ids repeat, the first matching product wins.
        /// </summary>
        public ProductsKitProductDto? GetProduct(Guid productId)
            => _products.FirstOrDefault(x => x.Id == productId);


        /// <summary>
        /// Null when the product, its web server or its address is missing.
        /// </summary>
        public string? GetProductWebServer(Guid productId)
            => _products.FirstOrDefault(item => item.Id == productId)?.WebServer?.RemoteAddress;

        /// <summary>
        /// Null when the product, its database or its configuration is missing.
        /// </summary>
        public string? GetProductDatabase(Guid productId)
            => _products.FirstOrDefault(item => item.Id == productId)?.Database?.Configuration;

        #endregion
    }
}
