/*
 * Keeps the current set of product kits from the SSO service in memory and replaces it whole when
 * a different snapshot timestamp is announced. The constructor builds its own HTTP client from
 * configuration. InitializeAsync loads once and only logs failures. UpdateAsync skips a matching
 * timestamp and otherwise starts one background load, handing concurrent callers the same task.
 * Each load builds a fresh ProductsKitsData and swaps the _data reference, so a getter reads
 * either the old set or the new one.
 */
using Welletec.Common.Web.DataModels;
using Welletec.Polynom.Web.Sso.ApiClients;
using Welletec.Polynom.Web.Sso.ApiClients.Interface;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Sso
{
    public class ProductsKitsService
    {
        private readonly IProductsKitsApiClient _productsKitsApiClient;
        private readonly ILogger<ProductsKitsService> _logger;

        /// <summary>
        /// The background load that is running, or null. It is read and written only under
        /// _updateLock.
        /// </summary>
        private Task? _updateTask;
        private readonly object _updateLock = new();
        /// <summary>
        /// Volatile, so a reader on another thread sees the newest reference after a swap. Until
        /// the first successful load it holds no kits and an empty timestamp.
        /// </summary>
        private volatile ProductsKitsData _data = new();

        public ProductsKitsService(
            IConfiguration configuration,
            IHttpClientFactory httpClientFactory,
            ILogger<ProductsKitsService> logger)
        {
            _logger = logger;
            _productsKitsApiClient = CreateProductsKitsApiClient(configuration, httpClientFactory);
        }

        private IProductsKitsApiClient CreateProductsKitsApiClient(
            IConfiguration configuration,
            IHttpClientFactory httpClientFactory)
        {
            var ssoConf = configuration.GetSsoConf();
            // An empty URL throws, so constructing this service fails.
            if (string.IsNullOrEmpty(ssoConf.EffectiveUrl))
            {
                throw new ApplicationException(ErrorStrings.AddressSsoNotSpecified);
            }

            var httpClient = httpClientFactory.CreateClient(nameof(ProductsKitsApiClient));
            // A value that is not a URL leaves no base address: the first load then fails and is
            // logged, and the server's start goes on.
            httpClient.BaseAddress = Uri.TryCreate(ssoConf.EffectiveUrl, UriKind.Absolute, out var baseAddress) ? baseAddress : null;
            return new ProductsKitsApiClient(httpClient);
        }

        /// <summary>
        /// Запрашивает текущий список комплектов и составляет словарь комплектов
        /// наборов продуктов, доступных для входа с сервиса аутентификации SSO
        /// </summary>
        public async Task InitializeAsync(CancellationToken cancellationToken = default)
        {
            // Any failure, including cancellation, is logged and swallowed. _data then keeps its
            // previous value and the caller continues.
            try
            {
                var data = await LoadAsync(cancellationToken);
                _data = data;

                _logger.LogInformation("The current set of product kits has been received");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unable to retrieve current set of product bundles");
            }

        }

        public Task UpdateAsync(string timestamp, CancellationToken cancellationToken = default)
        {
            // An ordinal, case-insensitive match with the loaded timestamp means the data is
            // current, so no load starts.
            if (String.Compare(_data.Timestamp, timestamp, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return Task.CompletedTask;
            }

            lock (_updateLock)
            {
                // A load that is already running is shared: this call returns that task, and its
                // own timestamp and token are not used.
                var task = _updateTask;
                if (task != null)
                {
                    return task;
                }

                // The token goes to the load only, so the delegate always runs and its finally
                // block always clears the stored task.
                task = Task.Run(async () =>
                {
                    try
                    {
                        var data = await LoadAsync(cancellationToken).ConfigureAwait(false);
                        // Atomic reference swap. If the load throws, this line is skipped and the
                        // previous data stays.
                        Interlocked.Exchange(ref _data, data);
                        _logger.LogInformation("The current set of product kits has been updated");
                    }
                    catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogInformation("Product kits update was cancelled.");
                        throw;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Failed to update the current set of product bundles");
                        throw;
                    }
                    finally
                    {
                        // This lock waits until the outer lock is released, which happens after
                        // the task is stored. So the stored task is cleared only after it has been
                        // set.
                        lock (_updateLock)
                        {
                            if (_updateTask != null)
                            {
                                _updateTask = null;
                            }
                        }
                    }
                });

                _updateTask = task;
                return task;
            }
        }

        #region Getters

        /// <summary>
        /// Copies the values into a new array, so later swaps do not change what the caller holds.
        /// </summary>
        public ProductsKit[] GetProductsKits() => _data.ProductsKits.Values.ToArray();

        /// <summary>
        /// Null when the Id is unknown or nothing has been loaded.
        /// </summary>
        public ProductsKit? GetProductsKit(Guid kitId) => _data.ProductsKits.GetValueOrDefault(kitId);


        #endregion

        #region Private methods

        /// <summary>
        /// Maps each kit DTO to a ProductsKit keyed by Id. Duplicate Ids make ToDictionary throw,
        /// so the whole load fails and the old data is kept.
        /// </summary>
        private async Task<ProductsKitsData> LoadAsync(CancellationToken cancellationToken = default)
        {
            var productsKitsSnapshot = await _productsKitsApiClient.GetProductsKitSnapshot(cancellationToken);
            return new ProductsKitsData()
            {
                Timestamp = productsKitsSnapshot.Timestamp,
                ProductsKits = productsKitsSnapshot.ProductsKits
                    .Select(item => new ProductsKit(item))
                    .ToDictionary(item => item.Id, item => item)
            };
        }

        #endregion
    }
}
