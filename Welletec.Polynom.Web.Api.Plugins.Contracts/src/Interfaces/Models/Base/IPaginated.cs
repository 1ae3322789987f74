using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;


    /// <summary>
/// Разбиение по страницам
/// </summary>
[JsonDerivedType(typeof(Paginated))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPaginated
{
    /// <summary>
    /// Может ли быть следующая страница
    /// </summary>
   bool HasNextPage { get; set; }

    /// <summary>
    /// Может ли быть предыдущая страница
    /// </summary>
   bool HasPreviousPage { get; set; }

    /// <summary>
    /// Индекс страницы
    /// </summary>
   int PageNumber { get; set; }

    /// <summary>
    /// Количество элементов на странице
    /// </summary>
   int PageSize { get; set; }

    /// <summary>
    /// Количество всех элементов
    /// </summary>
   int TotalCount { get; set; }

    /// <summary>
    /// Количество всех страниц
    /// </summary>
   int TotalPages { get; set; }

}
