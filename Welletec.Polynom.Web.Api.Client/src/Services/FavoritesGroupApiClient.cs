/*
 * Wraps the favorites-group endpoints. Each method builds an absolute URI from the HttpClient's
 * base address and a fixed path, POSTs a JSON body serialized with PolynomJsonOptions, and throws
 * HttpRequestException on a non-success status. Create, Update, GetById and GetByUid decode a
 * single group; GetAll and GetByGroup decode lists; Delete and DeleteMany read no body. The
 * injected HttpClient is the only shared state, and every call must happen before Dispose, which
 * disposes that client.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// ApiClient для группы методов FavoritesGroup
/// </summary>
public class FavoritesGroupApiClient : IDisposable
{
	/// <summary>
	/// Its BaseAddress must be non-null, or UriBuilder throws ArgumentNullException on every call.
	/// </summary>
	private readonly HttpClient _httpClient;

	public FavoritesGroupApiClient(HttpClient httpClient)
	{
		_httpClient = httpClient;
	}

	public void Dispose()
	{
		// Ends the life of the injected HttpClient, which matters when one HttpClient instance is
		// handed to several API clients.
		_httpClient?.Dispose();
	}

	/// <summary>Создание группы</summary>
	public async Task<IFavoritesGroup> Create(ICreateFavoritesGroupRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/create",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		// May yield null if the server replies with the JSON literal null.
		return await response.Content.ReadFromJsonAsync<IFavoritesGroup>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Удаление группы</summary>
	public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/delete",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		// Success is signalled only by the absence of an exception; a non-2xx status throws and no
		// body is read.
		response.EnsureSuccessStatusCode();
	}

	/// <summary>Удаление множества групп</summary>
	public async Task DeleteMany(IDeleteManyRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/delete-many",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		// Same pattern as Delete; the request carries all the groups to remove in one POST.
		response.EnsureSuccessStatusCode();
	}

	/// <summary>Получение списка всех групп избранного</summary>
	public async Task<List<IFavoritesGroup>> GetAll(CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/get-all",
		};

		// An empty JSON object {} is posted because the endpoint takes no input.
		var requestContent = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<List<IFavoritesGroup>>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Список групп по идентификатору</summary>
	public async Task<List<IFavoritesGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
	{
		// Takes the same IIdentifierRequest as FavoritesApiClient.GetByGroup, but here the reply
		// is decoded as groups rather than favorites items.
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/get-by-group",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<List<IFavoritesGroup>>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение группы по идентификатору</summary>
	public async Task<IFavoritesGroup> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/get-by-id",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		// GetById and GetByUid differ only in the request type and path; both decode one group
		// from the reply.
		return await response.Content.ReadFromJsonAsync<IFavoritesGroup>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение группы по uid</summary>
	public async Task<IFavoritesGroup> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/get-by-uid",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IFavoritesGroup>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Обновление группы</summary>
	public async Task<IFavoritesGroup> Update(IUpdateFavoritesGroupRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-group/update",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		// The reply is decoded with the same options used to serialize the request.
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IFavoritesGroup>(PolynomJsonOptions.Options, cancellationToken);
	}
}
