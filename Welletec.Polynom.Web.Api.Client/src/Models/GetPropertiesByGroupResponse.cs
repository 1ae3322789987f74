/*
 * One page of property owner references together with its paging metadata; the items list starts
 * empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Страница владельцев свойств группы
/// </summary>
public class GetPropertiesByGroupResponse : PropertyOwnerContainer, IGetPropertiesByGroupResponse
{
    /// <summary>
    /// The paging flags and counts are plain settable values. Nothing here recomputes them from
    /// PageNumber, PageSize or TotalCount.
    /// </summary>
    public bool HasNextPage { get; set; }
    public bool HasPreviousPage { get; set; }
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public int TotalCount { get; set; }
    public int TotalPages { get; set; }
    public List<IPropertyOwnerRef> Items { get; set; } = new();
}
