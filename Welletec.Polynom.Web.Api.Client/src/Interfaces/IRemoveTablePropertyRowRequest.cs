using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление строки из таблицы в составе типовых элементов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveTablePropertyRowRequest))]
public interface IRemoveTablePropertyRowRequest : IAddTablePropertyRowRequest
{
    /// <summary>
    /// Строка, над которой выполняется операция.
    /// </summary>
    int TargetRow { get; set; }
}
