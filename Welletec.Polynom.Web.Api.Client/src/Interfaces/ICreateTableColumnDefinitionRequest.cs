/*
 * Request contract linking a table column definition to a structure item; both sides travel as
 * identifiers.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания определения колонки таблицы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateTableColumnDefinitionRequest))]
public interface ICreateTableColumnDefinitionRequest : IWebApiRequest
{
    /// <summary>
    /// The deletion request for column definitions carries the same two members.
    /// </summary>
    IIdentifiableObject StructureItem { get; set; }
    IIdentifiableObject TableColumnDefinition { get; set; }
}
