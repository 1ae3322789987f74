/*
 * Request to add a column definition to the table of a structure item; neither reference has an
 * initializer, so both start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания определения колонки таблицы
/// </summary>
public class CreateTableColumnDefinitionRequest : WebApiRequest, ICreateTableColumnDefinitionRequest
{
    public IIdentifiableObject StructureItem { get; set; }
    public IIdentifiableObject TableColumnDefinition { get; set; }
}
