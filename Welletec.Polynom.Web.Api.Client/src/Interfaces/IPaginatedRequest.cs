using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Разделяемый на страницы запрос
/// </summary>
[JsonDerivedType(typeof(PaginatedRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPaginatedRequest : IWebApiRequest
{
    /// <summary>
    /// Индекс страницы
    /// </summary>
   int PageNumber { get; set; }

    /// <summary>
    /// Количество элементов на странице
    /// </summary>
   int PageSize { get; set; }

}
