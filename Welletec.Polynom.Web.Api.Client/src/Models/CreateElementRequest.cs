/*
 * Request to create a named element in a parent group; CreateElementWithValuesRequest extends it
 * with initial values.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания элемента
/// </summary>
public class CreateElementRequest : WebApiRequest, ICreateElementRequest
{
    public IIdentifiableObject ParentGroup { get; set; }
    public string Name { get; set; } = string.Empty;
}
