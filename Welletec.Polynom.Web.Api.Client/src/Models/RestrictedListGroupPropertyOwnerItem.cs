using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RestrictedListGroupPropertyOwnerItem : AccessControlObject, IRestrictedListGroupPropertyOwnerItem
  {
    /// <inheritdoc/>
    public INamedObject GroupPropertyOwner { get; set; }

    /// <inheritdoc/>
    public INamedObject RestrictedList { get; set; }

    /// <inheritdoc/>
    public bool Value { get; set; }
  }
}
