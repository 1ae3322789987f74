using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос выхода из системы
/// </summary>
public class SignOutRequest : WebApiRequest, ISignOutRequest
{
    /// <summary>
    /// Тип клиента
    /// </summary>
    public ClientTypes? ClientTypes { get; set; }
}
