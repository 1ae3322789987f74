using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление значения из списка.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveItemRequest))]
public interface IRemoveItemRequest : IWebApiRequest
{
    /// <summary>
    /// Значение типа bool для удаления из списка.
    /// </summary>
    bool? BoolValue { get; set; }

    /// <summary>
    /// Значение типа double для удаления из списка.
    /// </summary>
    double? DoubleValue { get; set; }

    /// <summary>
    /// Список объект-владелец/определение свойства.
    /// </summary>
    IIdentifiableObject Identifier { get; set; }

    /// <summary>
    /// Значение типа int для удаления из списка.
    /// </summary>
    int? IntegerValue { get; set; }

    /// <summary>
    /// Значение типа string для удаления из списка.
    /// </summary>
    string? StringValue { get; set; }
}
