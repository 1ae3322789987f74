/*
 * Adds the page's items of type T to the paging metadata; Items starts as an empty list.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class PaginatedList<T> : Paginated, IPaginatedList<T>
{
    #region Public Properties

    public List<T> Items { get; set; } = new();

    #endregion Public Properties
}
