using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос создания элемента фабрики по фильтрам
/// </summary>
public class CreateByFiltersRequest : WebApiRequest, ICreateByFiltersRequest
{
    public IIdentifiableObject ElementGroup { get; set; }
    public List<IGetTestFilterValuesRequest> Tables { get; set; } = new();
}
