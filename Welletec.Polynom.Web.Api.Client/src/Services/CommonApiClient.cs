using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// Предоставляет методы для выполнения общих запросов к API сервера Polynom.
/// </summary>
public class CommonApiClient : IDisposable
{
	#region Fields

	/// <summary>
	/// The client owns this HttpClient, and Dispose releases it.
	/// </summary>
	private readonly HttpClient _httpClient;

	#endregion Fields

	#region Ctors

	/// <summary>
	/// Создаёт экземпляр <see cref="CommonApiClient"/>.
	/// </summary>
	/// <param name="httpClient">Экземпляр <see cref="HttpClient"/>.</param>
	public CommonApiClient( HttpClient httpClient )
	{
		_httpClient = httpClient;
	}

	#endregion Ctors

	#region Public methods

	/// <summary>
	/// Освобождает ресурсы <see cref="HttpClient"/>.
	/// </summary>
	public void Dispose() => _httpClient?.Dispose();

	/// <summary>
	/// Возвращает информацию о сервере.
	/// </summary>
	/// <param name="cancellationToken">Cancellation token, используемый для прерывания выполнения запроса.</param>
	/// <returns>Информация о сервере.</returns>
	public async Task<IAboutResponse> GetAbout( CancellationToken cancellationToken = default )
	{
		// Assigning Path discards any path segment of BaseAddress, so the base must point at the
		// server root.
		var builder = new UriBuilder( _httpClient.BaseAddress! )
		{
			Path = "api/v1/common/get-about",
		};

		// These endpoints take no parameters, but they are POST, so an empty anonymous object is
		// sent as the JSON body "{}" rather than no body.
		var request = new { };
		var content = JsonContent.Create( request, options: PolynomJsonOptions.Options );
		var response = await _httpClient.PostAsync( builder.Uri, content, cancellationToken );
		// Non-success statuses throw HttpRequestException here, so the deserialisation below only
		// runs on 2xx responses.
		response.EnsureSuccessStatusCode();

		// A JSON "null" body returns null. The result type is an interface, so reading it depends
		// on PolynomJsonOptions being able to materialise it.
		return await response.Content.ReadFromJsonAsync<IAboutResponse>( PolynomJsonOptions.Options, cancellationToken );
	}

	/// <summary>
	/// Возвращает описание конфигурации сервера.
	/// </summary>
	/// <param name="cancellationToken">Cancellation token, используемый для прерывания выполнения запроса.</param>
	/// <returns>Описание конфигурации сервера.</returns>
	public async Task<IAppServerConfiguration> GetAppServerConfiguration( CancellationToken cancellationToken = default )
	{
		var builder = new UriBuilder( _httpClient.BaseAddress! )
		{
			Path = "api/v1/common/get-app-server-configuration",
		};

		var request = new { };
		var content = JsonContent.Create( request, options: PolynomJsonOptions.Options );
		var response = await _httpClient.PostAsync( builder.Uri, content, cancellationToken );
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IAppServerConfiguration>( 
			PolynomJsonOptions.Options, cancellationToken );
	}

	/// <summary>
	/// Возвращает список плагинов Polynom.
	/// </summary>
	/// <param name="cancellationToken">Cancellation token, используемый для прерывания выполнения запроса.</param>
	/// <returns>Коллекция плагинов Polynom, описывающих их тип и версию.</returns>
	public async Task<List<IPluginInfoResponse>> GetPluginsList( CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/common/get-plugins-list",
		};
		
		var request = new { };
		var content = JsonContent.Create( request, options: PolynomJsonOptions.Options );
		var response = await _httpClient.PostAsync( builder.Uri, content, cancellationToken );
		response.EnsureSuccessStatusCode();

		// The list comes back as deserialised. An empty JSON array gives an empty list, and "null"
		// gives null.
		return await response.Content.ReadFromJsonAsync<List<IPluginInfoResponse>>(
			PolynomJsonOptions.Options, cancellationToken);
	}

	#endregion Public methods
}
