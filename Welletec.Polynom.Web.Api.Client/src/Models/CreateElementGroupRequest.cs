/*
 * Request to create a named element group below ParentGroup; the parent starts null and the name
 * starts empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания группы элементов
/// </summary>
public class CreateElementGroupRequest : WebApiRequest, ICreateElementGroupRequest
{
    public IIdentifiableObject ParentGroup { get; set; }
    public string Name { get; set; } = string.Empty;
}
