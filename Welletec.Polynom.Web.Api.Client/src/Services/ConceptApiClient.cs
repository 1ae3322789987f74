/*
 * Wraps one HttpClient into typed calls to the concept endpoints under api/v1/concept. Every
 * method follows the same path. It builds an absolute URI from the client's BaseAddress and a
 * fixed path, then serializes the request to JSON with the shared PolynomJsonOptions settings. It
 * POSTs the content and throws on a non-success status. Where a result is expected, it
 * deserializes the body with the same options. The injected HttpClient is the only state, so calls
 * need no order among themselves, but each needs BaseAddress set and none may run after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    /// <summary>
    /// Клиент Web API для работы с концептами.
    /// </summary>
    public class ConceptApiClient : IDisposable
    {
        /// <summary>
        /// The only state of the class. It supplies both the transport and the BaseAddress, and
        /// each call reads BaseAddress at the moment it runs rather than once in the constructor.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Создает новый экземпляр <see cref="ConceptApiClient"/>.
        /// </summary>
        /// <param name="httpClient">HTTP клиент с настроенным BaseAddress.</param>
        public ConceptApiClient(HttpClient httpClient)
        {
            // The client is stored without a null check. A null client shows up only when a call
            // first reads BaseAddress through it, while Dispose tolerates it.
            _httpClient = httpClient;
        }

        /// <summary>
        /// Освобождает ресурсы.
        /// </summary>
        public void Dispose()
        {
            // Disposing this wrapper also disposes the injected HttpClient, so the wrapper owns
            // it. Code that shares the same HttpClient elsewhere must not dispose this object
            // while that code still uses the client. The ?. keeps a null field from throwing here.
            _httpClient?.Dispose();
        }

        /// <summary>
        /// Назначить концепт.
        /// </summary>
        /// <param name="request">Запрос назначения концепта.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Ответ с информацией о назначенных концептах.</returns>
        public async Task<IAppointedConceptsResponse> AddAppointedConcept(
            IAddAppointedConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // Setting Path replaces the whole path of BaseAddress instead of appending to it,
            // while scheme, host, port and any query are taken from BaseAddress. For example, a
            // BaseAddress whose path is /gateway/ yields the path
            // /api/v1/concept/add-appointed-concept, and the gateway segment is dropped. The !
            // only silences the nullable warning: a null BaseAddress makes the UriBuilder
            // constructor throw ArgumentNullException.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/add-appointed-concept"
            };

            // JsonContent.Create<T> serializes by the declared type, here the request interface,
            // using the shared options, and marks the content as application/json in UTF-8. The
            // actual serialization runs when PostAsync sends the content, so a serialization error
            // surfaces from that call.
            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            // Every endpoint in this class is called with POST, including the read-only lookups,
            // so the request always travels in the body and never in the query string. The token
            // can cancel both the send and the buffering of the response.
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // Any status outside 200–299 throws HttpRequestException here, before the body is
            // read. An error body from the server is therefore never deserialized by this method.
            response.EnsureSuccessStatusCode();
            // System.Text.Json cannot instantiate an interface on its own, so this works only if
            // PolynomJsonOptions.Options maps IAppointedConceptsResponse to a concrete type;
            // otherwise it throws NotSupportedException. An empty body throws JsonException. A
            // body that is the JSON literal null comes back as null despite the non-nullable
            // return type, because the ! sits on the task and adds no check.
            return await response.Content.ReadFromJsonAsync<IAppointedConceptsResponse>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Создать концепт.
        /// </summary>
        /// <param name="request">Запрос создания концепта.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация об созданном концепте.</returns>
        public async Task<IConcept> Create(
            ICreateConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // Same URI rule as above: the fixed path is resolved from the host root of
            // BaseAddress, whatever path BaseAddress itself carries.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/create"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // A failed creation is reported only through the status code and throws here, so the
            // caller never receives a partly read IConcept for a rejected request.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConcept>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить все концепты.
        /// </summary>
        /// <param name="request">Запрос получения всех концептов.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список концептов с пагинацией.</returns>
        public async Task<PaginatedList<IConcept>> GetAll(
            IGetAllConceptsRequest request,
            CancellationToken cancellationToken = default)
        {
            // One call sends one IGetAllConceptsRequest and returns one page as the server builds
            // it. This method never requests further pages, so a caller that needs more must call
            // again with a changed request.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-all"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // Both the PaginatedList wrapper and its IConcept items are read with the same
            // options, so the options must handle the interface items inside the generic list as
            // well as the wrapper.
            return await response.Content.ReadFromJsonAsync<PaginatedList<IConcept>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить все подконцепты.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список подконцептов.</returns>
        public async Task<List<IIdentifiableObject>> GetAllSubConcepts(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // Differs from GetSubConcepts only in the path get-all-sub-concepts. The client adds
            // no filtering of its own, so which concepts are included is decided entirely by the
            // server for each path.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-all-sub-concepts"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // An empty JSON array yields an empty list rather than null. Each element must be
            // readable as IIdentifiableObject through the configured options.
            return await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить все надконцепты.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список надконцептов.</returns>
        public async Task<List<IIdentifiableObject>> GetAllSuperConcepts(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // Mirror of GetAllSubConcepts that uses the get-all-super-concepts path, with the same
            // IIdentifierRequest body and the same list result shape.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-all-super-concepts"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить источники назначений концепта.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список источников назначений.</returns>
        public async Task<List<IIdentifiableObject>> GetAppointers(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // The same IIdentifierRequest type serves this and the other identifier lookups.
            // JsonContent.Create only reads the request, so one request object can be passed to
            // several of these calls in turn.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-appointers"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // The result is the raw list from the server. The client keeps neither a cache nor a
            // de-duplication step, so repeated entries in the response stay repeated.
            return await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить концепт по абсолютному коду.
        /// </summary>
        /// <param name="request">Запрос по абсолютному коду.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация о концепте.</returns>
        public async Task<IConcept> GetByAbsoluteCode(
            IGetByAbsoluteCodeRequest request,
            CancellationToken cancellationToken = default)
        {
            // Lookup by absolute code. The code value travels inside the JSON body, not in the
            // path, so no URL escaping of the code takes place here.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-by-absolute-code"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // A 200 response whose body is JSON null returns null to the caller, while a
            // non-success status throws. Callers of the single-concept lookups should expect both
            // outcomes.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConcept>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить концепт по коду.
        /// </summary>
        /// <param name="request">Запрос по коду.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация о концепте.</returns>
        public async Task<IConcept> GetByCode(
            IGetByCodeRequest request,
            CancellationToken cancellationToken = default)
        {
            // Lookup by code with the same request flow as GetByAbsoluteCode. Only the request
            // type and the endpoint path differ.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-by-code"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConcept>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить концепт по источнику назначения.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Ответ с информацией о назначенных концептах.</returns>
        public async Task<IAppointedConceptsResponse> GetByConceptAppointer(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // Takes a plain IIdentifierRequest but returns the IAppointedConceptsResponse shape
            // shared with AddAppointedConcept and SetOrderDirection, so the same converter
            // requirement applies.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-by-concept-appointer"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IAppointedConceptsResponse>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить концепт по идентификатору.
        /// </summary>
        /// <param name="request">Запрос по идентификатору.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация о концепте.</returns>
        public async Task<IConcept> GetById(
            IGetByIdRequest request,
            CancellationToken cancellationToken = default)
        {
            // Lookup by identifier. The GetByUid, GetByCode and GetByAbsoluteCode lookups return
            // the same IConcept type through the same steps.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-by-id"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConcept>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить концепт по UID.
        /// </summary>
        /// <param name="request">Запрос по UID.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация о концепте.</returns>
        public async Task<IConcept> GetByUid(
            IGetByUidRequest request,
            CancellationToken cancellationToken = default)
        {
            // Lookup by UID. The UID is carried in the IGetByUidRequest body and serialized with
            // the shared options.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-by-uid"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConcept>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить концепт как собственный для инстанса.
        /// </summary>
        /// <param name="request">Запрос получения концепта.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация о концепте.</returns>
        public async Task<IConcept> GetConceptAsOwn(
            IGetConceptAsOwnRequest request,
            CancellationToken cancellationToken = default)
        {
            // Sends IGetConceptAsOwnRequest to get-concept-as-own and reads back a single
            // IConcept.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-concept-as-own"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<IConcept>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить источники свойств концепта.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список источников свойств концепта.</returns>
        public async Task<List<IIdentifiableObject>> GetConceptPropertySources(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // Differs from GetPropertySources only in the path get-concept-property-sources. Both
            // take an IIdentifierRequest and return a list of IIdentifiableObject.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-concept-property-sources"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить источники свойств.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список источников свойств.</returns>
        public async Task<List<IIdentifiableObject>> GetPropertySources(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // Uses the get-property-sources path. Any distinction between this result and
            // GetConceptPropertySources is made by the server, not by this client.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-property-sources"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить статистику.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Информация о статистике.</returns>
        public async Task<IIdentifiableObject> GetStatistic(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // Unlike the other identifier lookups, this one returns a single IIdentifiableObject
            // rather than a list.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-statistic"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // Only what the configured converter for IIdentifiableObject reads from the body
            // reaches the caller, so fields beyond that interface are not exposed through this
            // return type.
            return await response.Content.ReadFromJsonAsync<IIdentifiableObject>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Получить подконцепты.
        /// </summary>
        /// <param name="request">Запрос идентификатора.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Список подконцептов.</returns>
        public async Task<List<IIdentifiableObject>> GetSubConcepts(
            IIdentifierRequest request,
            CancellationToken cancellationToken = default)
        {
            // The get-sub-concepts counterpart of GetAllSubConcepts. The request and result types
            // are the same and only the endpoint differs.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/get-sub-concepts"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadFromJsonAsync<List<IIdentifiableObject>>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Удалить назначенный концепт.
        /// </summary>
        /// <param name="request">Запрос удаления назначения.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        public async Task RemoveAppointedConcept(
            IRemoveAppointedConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // Calls without a result start here. They share the URI and POST steps but read no
            // response body.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/remove-appointed-concept"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // Returning without an exception is the only sign that the removal succeeded. Any
            // response content is left unread.
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Пометить объекты как неактивные.
        /// </summary>
        /// <param name="request">Запрос пометки концепта как неактивного.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        public async Task SetDisabled(
            ISetDisabledConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // Sends the ISetDisabledConceptRequest to set-disabled. Success or failure is known
            // only from the status check below.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/set-disabled"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // A non-success status throws HttpRequestException. Otherwise the task completes with
            // no value.
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Установить наследуемость концепта.
        /// </summary>
        /// <param name="request">Запрос установки наследуемости концепта.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        public async Task SetInheritable(
            ISetInheritableConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // Sends the ISetInheritableConceptRequest to set-inheritable. No state is read back.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/set-inheritable"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // After a successful call the client holds no copy of the changed concept, so a caller
            // needing the new state must fetch it, for example with GetById.
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Назначить концепт как обязательный на инстанз.
        /// </summary>
        /// <param name="request">Запрос назначения обязательного концепта.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        public async Task SetMandatory(
            ISetMandatoryConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // Sends the ISetMandatoryConceptRequest to set-mandatory and returns no value.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/set-mandatory"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Установить порядок владения.
        /// </summary>
        /// <param name="request">Запрос установки порядка владения.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Ответ с информацией о назначенных концептах.</returns>
        public async Task<IAppointedConceptsResponse> SetOrderDirection(
            ISetOrderDirectionConceptRequest request,
            CancellationToken cancellationToken = default)
        {
            // The only setter in this class that returns a body.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/set-order-direction"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            response.EnsureSuccessStatusCode();
            // The reply is read as IAppointedConceptsResponse, so the caller gets the server's
            // response for the appointed concepts in the same round trip. The same interface
            // deserialization rule as AddAppointedConcept applies.
            return await response.Content.ReadFromJsonAsync<IAppointedConceptsResponse>(
                PolynomJsonOptions.Options, cancellationToken)!;
        }

        /// <summary>
        /// Обновить позиции назначений концептов.
        /// </summary>
        /// <param name="request">Запрос обновления порядка.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        public async Task UpdatePositions(
            IAppointedConceptsOrderRequest request,
            CancellationToken cancellationToken = default)
        {
            // Sends the whole IAppointedConceptsOrderRequest in a single POST rather than one call
            // per position.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/concept/update-positions"
            };

            var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
            var response = await _httpClient.PostAsync(uriBuilder.Uri, content, cancellationToken);
            // The call either completes or throws. The resulting order is not read back, so a
            // caller that needs it must request it separately.
            response.EnsureSuccessStatusCode();
        }
    }
}
