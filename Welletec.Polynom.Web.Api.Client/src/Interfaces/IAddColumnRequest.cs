/*
 * Requests that a column be added. Identifier names the object that gets the column and
 * ColumnIdentifier names the column, both as non-nullable IIdentifiableObject references.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос добавления колонки
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddColumnRequest))]
public interface IAddColumnRequest : IWebApiRequest
{
    IIdentifiableObject Identifier { get; set; }
    IIdentifiableObject ColumnIdentifier { get; set; }
}
