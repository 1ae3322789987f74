using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RemoveOwnerRestrictedListRequest : IdentifierRequest, IRemoveOwnerRestrictedListRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public IIdentifiableObject Owner { get; set; } = default!;
  }
}
