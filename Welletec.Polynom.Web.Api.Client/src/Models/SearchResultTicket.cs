/*
 * Serializable ticket search result extending NamedObject with an icon code, an optional icon
 * color that stays null when unset, and a number string that starts empty.
 */
using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SearchResultTicket : NamedObject, ISearchResultTicket
  {
    /// <inheritdoc/>
    public int IconCode { get; set; }

    /// <inheritdoc/>
    public int? IconColor { get; set; }

    /// <inheritdoc/>
    public string Number { get; set; } = string.Empty;

    /// <summary>
    /// Using this flag only raises a compiler warning directing callers to AccessRight.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
  }
}
