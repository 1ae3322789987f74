/*
 * Requests that a factory element be created from filters. ElementGroup names the target group,
 * and Tables holds one IGetTestFilterValuesRequest per table whose filter values are used.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания элемента фабрики по фильтрам
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateByFiltersRequest))]
public interface ICreateByFiltersRequest : IWebApiRequest
{
    IIdentifiableObject ElementGroup { get; set; }
    List<IGetTestFilterValuesRequest> Tables { get; set; }
}
