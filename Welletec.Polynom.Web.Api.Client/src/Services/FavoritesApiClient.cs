/*
 * Wraps the favorites endpoints of an HTTP API. Each public method builds an absolute URI from the
 * HttpClient's base address and a fixed path, serializes its request to JSON with
 * PolynomJsonOptions, and POSTs it. EnsureSuccessStatusCode turns any non-success status into an
 * HttpRequestException. Add, AddMany, GetByCatalog, GetByGroup, GetById and IsInFavorites decode
 * the reply with the same options. MoveToGroup, Remove and RemoveMany ignore the reply body. The
 * injected HttpClient is the only state: every call uses it, and Dispose releases it, so no
 * request can succeed after disposal.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// ApiClient для группы методов Favorites
/// </summary>
public class FavoritesApiClient : IDisposable
{
	/// <summary>
	/// Shared by every request. Its BaseAddress must be set before any call, because each method
	/// passes it to UriBuilder with the null-forgiving operator, and UriBuilder throws
	/// ArgumentNullException on null.
	/// </summary>
	private readonly HttpClient _httpClient;

	public FavoritesApiClient(HttpClient httpClient)
	{
		// Stored without a null check, so a null client only shows up on the first request, as a
		// NullReferenceException.
		_httpClient = httpClient;
	}

	public void Dispose()
	{
		// Disposes the injected client as well, so an HttpClient shared with other API clients
		// becomes unusable for them too. The null-conditional keeps Dispose from throwing if null
		// was passed in.
		_httpClient?.Dispose();
	}

	/// <summary>Добавление одного объекта в избранное</summary>
	public async Task<IFavoritesItem> Add(IAddToRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/add",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		// Throws for any status outside 200–299 before the body is touched, so callers never get
		// an error payload deserialized as a favorites item.
		response.EnsureSuccessStatusCode();

		// Yields null if the body is the JSON literal null.
		return await response.Content.ReadFromJsonAsync<IFavoritesItem>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Добавление множества объектов в избранное</summary>
	public async Task<List<IFavoritesItem>> AddMany(IAddManyToRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/add-many",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<List<IFavoritesItem>>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение объектов избранного, сгруппированных по каталогам</summary>
	public async Task<List<IFavoritesItem>> GetByCatalog(CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/get-by-catalog",
		};

		// The endpoint takes no input, yet an empty JSON object {} is still sent as the body with
		// a JSON content type.
		var requestContent = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<List<IFavoritesItem>>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение объектов избранного, сгруппированных по группам</summary>
	public async Task<List<IFavoritesItem>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/get-by-group",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		// The identifier in the request selects the group whose favorites items are returned as a
		// list.
		return await response.Content.ReadFromJsonAsync<List<IFavoritesItem>>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение классифицируемого объекта из избранного</summary>
	public async Task<IClassifiableObject> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/get-by-id",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IClassifiableObject>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Проверка наличия в избранном</summary>
	public async Task<bool?> IsInFavorites(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/is-in-favorites",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		// Read as a non-nullable bool, so a completed call yields true or false and never null,
		// despite the bool? return type.
		return await response.Content.ReadFromJsonAsync<bool>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Перемещение элемента избранного в другую группу</summary>
	public async Task MoveToGroup(IMoveToRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/move-to-group",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		// No response body is read; success is signalled only by the absence of an exception.
		response.EnsureSuccessStatusCode();
	}

	/// <summary>Удаление одного объекта из избранного</summary>
	public async Task Remove(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/remove",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();
	}

	/// <summary>Удаление множества объектов из избранного</summary>
	public async Task RemoveMany(IRemoveManyRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites/remove-many",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();
	}
}
