using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос обновления токена
/// </summary>
public class UpdateTokenRequest : WebApiRequest, IUpdateTokenRequest
{
    /// <summary>
    /// Токен обновления
    /// </summary>
    public string RefreshToken { get; set; } = string.Empty;
}
