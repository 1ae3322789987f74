using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SearchDuplicateItem : ClassifiableObject, ISearchDuplicateItem
  {
    /// <inheritdoc/>
    public bool IsChecked { get; set; }

    /// <inheritdoc/>
    public bool IsOriginal { get; set; }
  }
}
