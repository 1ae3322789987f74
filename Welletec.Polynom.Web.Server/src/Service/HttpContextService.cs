/*
 * Exposes details of the current HTTP request: client IP, the bearer token and who issued it, user
 * and session ids, and the storage name tied to the token's products kit. Prepare fills all
 * token-derived values once in the constructor, so they reflect the request current when the
 * service is created. Context, the IP address and the user name are read again on each access. The
 * storage lookup uses ProductsKitsService and ServerConf resolved from the request's services.
 */
using System.IdentityModel.Tokens.Jwt;
using Microsoft.AspNetCore.Http;
using Welletec.Polynom.Web.Jwt;
using Welletec.Polynom.Web.Sso;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Core.Interfaces;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Localization.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Common.Web.Extensions;

namespace Welletec.Polynom.Web.Server.Service
{
    /// <summary>
    /// Сервис контекста.
    /// </summary>
    public class HttpContextService : IHttpContextService
    {
        /// <summary>
        /// Данные контекста
        /// </summary>
        private readonly IHttpContextAccessor _httpContextAccessor;

        /// <summary>
        /// Логировщик.
        /// </summary>
        private readonly ILogger<HttpContextService> _logger;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="httpContextAccessor">Информация контекста</param>
        /// <param name="logger">Логировщик</param>
        public HttpContextService(IHttpContextAccessor httpContextAccessor, ILogger<HttpContextService> logger)
        {
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
            // Parsing runs before any property can be read. With no context at construction, every
            // token-derived value stays unset and IsAuthenticated is false.
            Prepare();
        }

        /// <summary>
        /// Контекст.
        /// </summary>
        public HttpContext? Context => _httpContextAccessor.HttpContext;

        /// <summary>
        /// Извлекает IP-адрес клиента, который выполнил текущий запрос.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="InvalidHttpContextException">
        /// Ошибка получения данных из http контекста
        /// </exception>
        public string GetRemoteIpAddress()
        {
            // A missing request or connection is treated as an unusable context and throws, rather
            // than returning an empty address.
            if (Context?.Request == null || Context?.Connection == null)
            {
                throw new InvalidHttpContextException();
            }

            // A forwarded header, when present, takes priority over the socket address and is
            // returned as sent. Several values of the header are joined with commas.
            if (Context.Request.Headers.TryGetValue("X-Forwarded-For", out var xForwardedFor))
            {
                return xForwardedFor;
            }

            if (Context.Connection.RemoteIpAddress != null)
            {
                // MapToIPv4 turns an IPv4-mapped IPv6 address into its dotted IPv4 form.
                return Context.Connection.RemoteIpAddress.MapToIPv4().ToString();
            }

            // An empty string, not null, signals that no address was found.
            return string.Empty;
        }

        /// <summary>
        /// Получает признак аутентификации текущего запроса.
        /// </summary>
        public bool IsAuthenticated { get; private set; }

        /// <summary>
        /// Получает признак наличия токена доступа.
        /// </summary>
        public bool HasAccessToken { get; private set; }

        /// <summary>
        /// Получает источник происхождения токена доступа.
        /// </summary>
        public AccessTokenPublishers? AccessTokenPublisher { get; private set; }

        /// <summary>
        /// Получает признак использования сервиса единого входа для текущего запроса.
        /// </summary>
        public bool UseSso => AccessTokenPublisher == AccessTokenPublishers.Sso;

        /// <summary>
        /// Получает токен текущего запроса.
        /// </summary>
        public string? AccessToken { get; private set; }

        /// <summary>
        /// Получает идентификатор пользователя текущего запроса.
        /// </summary>
        public string? UserUid { get; private set; }

        /// <summary>
        /// Получает имя пользователя текущего запроса.
        /// </summary>
        public string? PrincipalUserName
        {
            get
            {
                // The user name is read from the request principal on each access, independent of
                // the token parsed in Prepare.
                return Context?.User.Identity != null ? Context.User.Identity.Name : null;
            }
        }

        /// <summary>
        /// Получает идентификатор сессии текущего запроса.
        /// </summary>
        public string? SessionId { get; private set; }

        /// <summary>
        /// Получает хранилище текущего запроса.
        /// </summary>
        public string? StorageName { get; private set; }

        /// <summary>
        /// Подготовка данных.
        /// </summary>
        private void Prepare()
        {
            if (Context == null)
            {
                return;
            }

            try
            {
                // Header lookup through claim extraction share one try block. A failure at any
                // step is logged and skips the steps after it, and values already assigned remain.
                var token = Context.Request.Headers.GetJwtAccessToken();

                // Removing the word Bearer and trimming turns "Bearer abc" into "abc". A header
                // without the prefix is only trimmed.
                token = token.Replace("Bearer", "").Trim();
                if (!string.IsNullOrEmpty(token))
                {
                    var jwtHandler = new JwtSecurityTokenHandler();
                    // ReadJwtToken only decodes the header and payload. A string that is not a JWT
                    // throws and ends up in the catch below.
                    var jwtTokenObject = jwtHandler.ReadJwtToken(token);

                    AccessToken = token;
                    HasAccessToken = !string.IsNullOrWhiteSpace(token);
                    // A key id of exactly Polynom, compared ordinally and case-sensitively, marks
                    // the issuer as Polynom. Any other value, including a missing key id, is
                    // treated as SSO.
                    AccessTokenPublisher = string.CompareOrdinal(jwtTokenObject.Header.Kid, "Polynom") == 0 ? AccessTokenPublishers.Polynom : AccessTokenPublishers.Sso;

                    var claims = jwtTokenObject.Claims.ToList();
                    // Both ids are looked up by claim type name, and together they decide
                    // IsAuthenticated below.
                    UserUid = JwtTokenTools.FindFirstValue(claims, "nameidentifier");
                    SessionId = JwtTokenTools.FindFirstValue(claims, "session");

                    ExtractStorageName(claims);
                }
            }
            catch (Exception e)
            {
                // Only the message is logged and the error is not rethrown, so a bad token does
                // not make construction fail.
                _logger.LogError("{Message}", e.Message);
            }

            // This line runs even after a caught error. Both a user id and a session id must be
            // non-empty, so a token with only a user id stays unauthenticated.
            IsAuthenticated = !string.IsNullOrEmpty(UserUid) && !string.IsNullOrEmpty(SessionId);
        }

        /// <summary>
        /// Извлекает идентификатор хранилища текущего запроса.
        /// </summary>
        /// <param name="claims">Содержимое токена</param>
        private void ExtractStorageName(List<System.Security.Claims.Claim> claims)
        {
            if (Context == null)
            {
                return;
            }

            // Each early return leaves StorageName unset. That happens for a pkid that is not a
            // GUID, an unknown kit, a kit without this product, or a product without a web server.
            var productsKitId = JwtTokenTools.FindFirstValue(claims, "pkid");
            if (!Guid.TryParse(productsKitId, out var productsKitGuid))
            {
                return;
            }

            var productsKitsService = Context.RequestServices.GetRequiredService<ProductsKitsService>();
            var productsKit = productsKitsService.GetProductsKit(productsKitGuid);
            if (productsKit == null)
            {
                return;
            }

            // JwtTokenOptions.PolynomId selects this product's entry inside the kit.
            var productsKitProduct = productsKit.GetProduct(JwtTokenOptions.PolynomId);
            if (productsKitProduct == null || productsKitProduct.WebServer == null)
            {
                return;
            }

            // StorageName can still be null here when the product has no database or no
            // configuration.
            StorageName = productsKitProduct?.Database?.Configuration;

            var serverConf = Context.RequestServices.GetRequiredService<ServerConf>();

            // Identifiers are compared ignoring case. A mismatch is only logged as a warning, and
            // the storage name already set is kept.
            if (!string.Equals(serverConf.Identifier, productsKitProduct?.WebServer.Identifier, StringComparison.InvariantCultureIgnoreCase))
            {
                _logger.LogWarning(ErrorStrings.ServerIdentifierDoesNotMatchTheIdentifierFromCurrentProductsKit);
            }
        }
    }
}
