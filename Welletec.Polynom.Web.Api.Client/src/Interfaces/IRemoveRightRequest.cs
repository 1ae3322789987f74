using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, удаляющего из структуры права на объект указанному пользователю или роли.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveRightRequest))]
public interface IRemoveRightRequest : IWebApiRequest
{
    /// <summary>
    /// Пользователь или роль, права которого (которой) нужно удалить.
    /// </summary>
    IIdentifiableObject AccessSubject { get; set; }

    /// <summary>
    /// Структура, в которой нужно удалить права на объект.
    /// </summary>
    IIdentifiableObject StructureItem { get; set; }
}
