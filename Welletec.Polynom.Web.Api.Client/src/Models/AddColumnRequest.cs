/*
 * Request naming a target object by Identifier and the column to add by ColumnIdentifier; both
 * references start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления колонки
/// </summary>
public class AddColumnRequest : WebApiRequest, IAddColumnRequest
{
    public IIdentifiableObject Identifier { get; set; }
    public IIdentifiableObject ColumnIdentifier { get; set; }
}
