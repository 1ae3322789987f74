/*
 * Request to create a property definition group under Parent. The name field here is GroupName,
 * not Name as in the sibling requests.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания группы определений свойств
/// </summary>
public class CreatePropertyDefinitionGroupRequest : WebApiRequest, ICreatePropertyDefinitionGroupRequest
{
    public IIdentifiableObject Parent { get; set; }
    public string GroupName { get; set; } = string.Empty;
}
