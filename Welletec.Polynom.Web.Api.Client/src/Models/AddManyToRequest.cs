using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления нескольких объектов к владельцу
/// </summary>
public class AddManyToRequest : WebApiRequest, IAddManyToRequest
{
    public List<IIdentifiableObject> Items { get; set; } = new();
    public IIdentifiableObject Owner { get; set; }
}
