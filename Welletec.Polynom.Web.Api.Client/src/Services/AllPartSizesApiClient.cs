using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using System.Net.Http.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Typed client over one HttpClient for the all-part-sizes endpoints. Every call is a POST with a
/// JSON body built with PolynomJsonOptions, and the reply is read back with the same options so
/// property naming matches in both directions.
/// </summary>
public class AllPartSizesApiClient(HttpClient httpClient) : IDisposable
{

    /// <summary>
    /// The client takes ownership of the HttpClient passed in: Dispose below disposes it, so the
    /// same instance must not be shared with other clients or given by a factory that also disposes
    /// it.
    /// </summary>
    private readonly HttpClient _httpClient = httpClient;

    public void Dispose()
    {
        // Disposes the injected HttpClient itself, not just this wrapper; any other holder of the
        // same instance can no longer send requests afterwards.
        _httpClient?.Dispose();
    }

    /// <summary>
    /// Создает экземпляр RV-размера / изделия / сборки
    /// </summary>
    /// <param name="request"> Запрос на создание RV-размера / изделия / сборки </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<ICreateElementAllPartSizesAsync?> Create(ICreateFactoryElementRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/create"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        // Every method here sends POST, including the read-only ones, because each request object
        // travels in the body.
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Any non-2xx status throws HttpRequestException before the body is read, so callers never
        // get a half-read error body back as a result.
        response.EnsureSuccessStatusCode();

        // The reply is deserialized to an interface type, which System.Text.Json cannot build on
        // its own; it only works if PolynomJsonOptions carries a converter or resolver for that
        // interface. A JSON null body gives null.
        return await response.Content
            .ReadFromJsonAsync<ICreateElementAllPartSizesAsync?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Создает экземпляр RV-размера / изделия / сборки по фильтрам
    /// </summary>
    /// <param name="request"> Запрос на создание RV-размера / изделия / сборки </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<ICreateElementAllPartSizesAsync?> CreateByFilters(ICreateByFiltersRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/create-by-filters"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<ICreateElementAllPartSizesAsync?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает информацию о классе объекта
    /// </summary>
    /// <param name="request"> Запрос для получения информации о классе объекта </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetClassInfoResponse?> GetClassInfo(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-class-info"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetClassInfoResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает данные RV-размеров / Изделий / Сборок по положению конструктора
    /// </summary>
    /// <param name="request"> Запрос на получение данных RV-размеров / Изделий / Сборок </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetDataByConstructorLocationResponse?> GetDataByConstructorLocation(IGetDataByConstructorLocationRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-data-by-constructor-location"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetDataByConstructorLocationResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает визуализированные значения фильтров классов RV-размеров / изделий / сборок
    /// </summary>
    /// <param name="request"> Запрос для получения визуализированных значений фильтров классов RV-размеров / изделий / сборок </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetFilterColumnResponse?> GetFilteredColumn(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-filtered-column"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetFilterColumnResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает значения фильтров классов RV-размеров / изделий / сборок
    /// </summary>
    /// <param name="request"> Запрос значений фильтров классов RV-размеров / изделий / сборок </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetFilteredColumnValuesResponse?> GetFilteredColumnValues(IGetFilterColumnValuesRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-filtered-column-values"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetFilteredColumnValuesResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает таблицы фильтров классов RV-размеров / изделий / сборок
    /// </summary>
    /// <param name="request"> Запрос таблиц фильтров классов RV-размеров / изделий / сборок </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetFilterTableResponse?> GetFilterTables(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-filter-tables"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetFilterTableResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает значения фильтров RV-размеров / изделий / сборок
    /// </summary>
    /// <param name="request"> Запрос на получение значений фильтров RV-размеров / изделий / сборок </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetFilterValuesResponse?> GetFilterValues(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-filter-values"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetFilterValuesResponse?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает информацию об элементе RV-размера / изделия / сборки
    /// </summary>
    /// <param name="request"> Запрос на получение информации об элементе RV-размера / изделия / сборки </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetAllPartSizesObjectInfo?> GetObjectInfo(ICreateFactoryElementRequest request, CancellationToken cancellationToken = default)
    {
        // Takes the same request type as Create but posts it to the object-info endpoint, so the
        // same request can be used first to look up an element and then to create it.
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-object-info"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetAllPartSizesObjectInfo?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Возвращает информацию об элементах RV-размеров / изделий / сборок по фильтрам
    /// </summary>
    /// <param name="request"> Запрос для получения информации об элементах RV-размеров / изделий / сборок </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<IGetAllPartSizesObjectInfo?> GetObjectInfoByFilters(IGetObjectInfoByFiltersRequest request, CancellationToken cancellationToken = default)
    {
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/get-object-info-by-filters"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content
            .ReadFromJsonAsync<IGetAllPartSizesObjectInfo?>(PolynomJsonOptions.Options, cancellationToken);
    }

    /// <summary>
    /// Проверяет доступность функциональности
    /// </summary>
    /// <param name="request"> Запрос на проверку доступности функциональности </param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<bool?> IsAvailable(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // Same POST pattern as above; the body is read as a plain JSON boolean.
        UriBuilder builder = new(_httpClient.BaseAddress)
        {
            Path = "api/v1/all-part-sizes/is-available"
        };

        JsonContent content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        HttpResponseMessage response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Read as a non-nullable bool, so a JSON null in the body throws instead of giving null.
        // The bool? in the signature therefore never carries null from this method.
        bool isAvailable = await response.Content
            .ReadFromJsonAsync<bool>(PolynomJsonOptions.Options, cancellationToken);

        return isAvailable;
    }

}
