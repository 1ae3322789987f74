using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос добавления понятий к экземпляру связи
/// </summary>
public class AddConceptsRequest : WebApiRequest, IAddConceptsRequest
{
    public IIdentifiableObject LinkInstance { get; set; }
    public List<IIdentifiableObject> Concepts { get; set; } = new();
}
