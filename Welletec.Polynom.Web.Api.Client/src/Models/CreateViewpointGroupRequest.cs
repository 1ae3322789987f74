/*
 * Request to create a named viewpoint group under ParentGroup, which stays null until the caller
 * sets it.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания группы точек зрения
/// </summary>
public class CreateViewpointGroupRequest : WebApiRequest, ICreateViewpointGroupRequest
{
    public IIdentifiableObject ParentGroup { get; set; }
    public string Name { get; set; } = string.Empty;
}
