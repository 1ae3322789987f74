/*
 * Requests that a value be added to an enumeration named by Identifier. It has an optional
 * description and four nullable value slots typed bool, double, int and string. The interface
 * itself does not require any particular slot to be filled.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления значения перечисления
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddItemRequest))]
public interface IAddItemRequest : IWebApiRequest
{
    IIdentifiableObject Identifier { get; set; }
    string? Description { get; set; }
    bool? BoolValue { get; set; }
    double? DoubleValue { get; set; }
    int? IntegerValue { get; set; }
    string? StringValue { get; set; }
}
