/*
 * Request to create a reference by name alone; Name starts empty, not null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания справочника
/// </summary>
public class CreateReferenceRequest : WebApiRequest, ICreateReferenceRequest
{
    public string Name { get; set; } = string.Empty;
}
