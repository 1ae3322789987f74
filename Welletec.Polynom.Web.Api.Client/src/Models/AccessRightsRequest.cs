using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос прав доступа к объектам
/// </summary>
public class AccessRightsRequest : WebApiRequest, IAccessRightsRequest
{
    public List<IIdentifiableObject> Identifiers { get; set; } = new();
}
