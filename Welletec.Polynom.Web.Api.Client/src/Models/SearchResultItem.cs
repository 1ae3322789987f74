using System;
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SearchResultItem : ClassifiableObject, ISearchResultItem
  {
    /// <inheritdoc/>
    public new string Id { get; set; } = string.Empty;

    /// <inheritdoc/>
    public Applicability Applicability { get; set; } = Applicability.Allowed;

    /// <inheritdoc/>
    public List<ISearchResultItem>? InnerObjects { get; set; }

    /// <inheritdoc/>
    public string? PropertyName { get; set; }

    /// <inheritdoc/>
    public string? PropertyValue { get; set; }
  }
}
