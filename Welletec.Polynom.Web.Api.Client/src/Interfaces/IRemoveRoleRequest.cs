using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление указанной роли у указанного пользователя в приглашении.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveRoleRequest))]
public interface IRemoveRoleRequest : IWebApiRequest
{
    /// <summary>
    /// Идентификатор роли, которую необходимо удалить из приглашения.
    /// </summary>
    int RoleId { get; set; }

    /// <summary>
    /// Идентификатор пользователя, информацию о ролях которого необходимо обновить в приглашении.
    /// </summary>
    int UserId { get; set; }
}
