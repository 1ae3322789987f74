using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах для метода, удаляющего из приглашения указанного пользователя и его должность.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemovePositionRequest))]
public interface IRemovePositionRequest : IWebApiRequest
{
    /// <summary>
    /// Идентификатор должности, которую необходимо удалить из приглашения.
    /// </summary>
    int PositionId { get; set; }

    /// <summary>
    /// Идентификатор пользователя, информацию о должностях которого необходимо обновить в приглашении.
    /// </summary>
    int UserId { get; set; }
}
