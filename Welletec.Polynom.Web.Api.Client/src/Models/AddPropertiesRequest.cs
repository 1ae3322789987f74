using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления свойств к экземпляру связи
/// </summary>
public class AddPropertiesRequest : WebApiRequest, IAddPropertiesRequest
{
    public IIdentifiableObject LinkInstance { get; set; }
    public List<IIdentifiableObject> PropertyDefinitions { get; set; } = new();
}
