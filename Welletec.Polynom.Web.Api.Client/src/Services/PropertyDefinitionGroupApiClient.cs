using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces.Impl;

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    /// <summary>
    /// Клиент для работы API для обращения к справочнику 'Группа определений свойств'
    /// </summary>
    public class PropertyDefinitionGroupApiClient : IDisposable
    {
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Создает экземпляр класса-обработчика запросов к API Polynom для ресурса PropertyDefinitionGroup
        /// </summary>
        /// <param name="httpClient">HTTP клиент для выполнения запросов</param>
        public PropertyDefinitionGroupApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// Освобождение ресурсов, занимаемых объектом
        /// </summary>
        public void Dispose()
        {
            // The client disposes the HttpClient it was given, so a shared HttpClient passed in
            // from outside becomes unusable for other users once this client is disposed.
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Создает новый объект типа 'Группа определений свойств'
        /// </summary>
        /// <param name="request">Входной интерфейс для создания нового объекта 'Группа определений свойств'</param>
        /// <returns>Интерфейс созданного объекта 'Группа определений свойств'</returns>
        public async Task<IPropertyDefinitionGroup> Create(Interfaces.ICreatePropertyDefinitionGroupRequest request, CancellationToken cancellationToken = default)
        {
            // UriBuilder with Path set replaces the whole path of BaseAddress, so any path segment
            // in the base address is dropped and only scheme, host and port are kept. The query
            // and fragment of the base address survive. BaseAddress must be set on the HttpClient;
            // otherwise this constructor throws before any request is sent.
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/create"
            };

            // Every operation, including reads, is sent as POST with a JSON body serialized by
            // PolynomJsonOptions.Options, and the same options are used again to read the reply,
            // so both directions follow one naming and converter setup.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            // A non-success status throws HttpRequestException here, so the body is never read and
            // the caller gets no object for error replies.
            response.EnsureSuccessStatusCode();
            // The reply is read as an interface type, which System.Text.Json can build only if
            // PolynomJsonOptions.Options supplies a converter or resolver for it. A body of the
            // JSON literal null comes back as null despite the non-nullable return type.
            return await response.Content.ReadFromJsonAsync<IPropertyDefinitionGroup>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Удаляет объект типа 'Группа определений свойств'
        /// </summary>
        /// <param name="request">Входной интерфейс для удаления объекта 'Группа определений свойств'</param>
        public async Task Delete(Interfaces.IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/delete"
            };

            // Delete returns nothing; success is signalled only by the absence of an exception
            // from EnsureSuccessStatusCode, and the response body is ignored.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Удаляет объекты типа 'Группа определений свойств'
        /// </summary>
        /// <param name="request">Входной интерфейс для удаления объектов 'Группа определений свойств'</param>
        public async Task DeleteMany(Interfaces.IDeleteManyPropertyDefinitionGroupsRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/delete-many"
            };

            // The set of groups to remove is carried entirely in the request object; this method
            // adds no check for an empty or duplicate list and passes it to the server as is.
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Получение всех объектов типа 'Группа определений свойств' в справочнике
        /// </summary>  
        /// <returns>Список Группа определений свойств'</returns>
        public async Task<List<IPropertyDefinitionGroup>> GetAllInCatalog(CancellationToken cancellationToken = default)
        {
            // GetAllInCatalog takes no input, yet still posts an EmptyRequest body instead of
            // sending nothing, so the server gets a JSON body on this endpoint like on every other
            // one.
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/get-all-in-catalog"
            };
            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(new EmptyRequest(), options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // An empty catalog is expected to come back as an empty JSON array, giving an empty
            // list; a JSON null instead would make this return null.
            return await response.Content.ReadFromJsonAsync<List<IPropertyDefinitionGroup>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Получает объекты типа 'Группа определений свойств', вложенные в указанную группу
        /// </summary>
        /// <param name="request">Входной объект, содержащий информацию для получения объектов в группе</param>
        /// <returns>Список объектов типа 'Группа определений свойств'</returns>
        public async Task<List<IPropertyDefinitionGroup>> GetByGroup(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/get-by-group"
            };

            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            // The request identifier selects the parent group whose nested groups are returned.
            return await response.Content.ReadFromJsonAsync<List<IPropertyDefinitionGroup>>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Получает объект типа 'Группа определений свойств' по Id
        /// </summary>
        /// <param name="request">Входной объект, содержащий информацию для получения объекта по Id</param>
        /// <returns>Объект типа 'Группа определений свойств'</returns>
        public async Task<IPropertyDefinitionGroup> GetById(Interfaces.IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/get-by-id"
            };

            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPropertyDefinitionGroup>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Получает объект типа 'Группа определений свойств' по Uid
        /// </summary>
        /// <param name="request">Входной объект, содержащий информацию для получения объекта по Uid</param>
        /// <returns>Объект типа 'Группа определений свойств'</returns>
        public async Task<IPropertyDefinitionGroup> GetByUid(Interfaces.IGetByUidRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/get-by-uid"
            };

            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPropertyDefinitionGroup>(PolynomJsonOptions.Options, cancellationToken);
        }

        /// <summary>
        /// Обновляет объект типа 'Группа определений свойств'
        /// </summary>
        /// <param name="request">Входной интерфейс для обновления объекта 'Группа определений свойств'</param>
        /// <returns>Интерфейс объекта после обновления свойств 'Группа определений свойств'</returns>
        public async Task<IPropertyDefinitionGroup> Update(Interfaces.IUpdatePropertyDefinitionGroupRequest request, CancellationToken cancellationToken = default)
        {
            var builder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/property-definition-group/update"
            };

            var response = await _httpClient.PostAsync(builder.Uri, JsonContent.Create(request, options: PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IPropertyDefinitionGroup>(PolynomJsonOptions.Options, cancellationToken);
        }
    }
}
