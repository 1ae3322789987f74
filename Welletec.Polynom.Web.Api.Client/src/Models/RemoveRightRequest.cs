using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RemoveRightRequest : IRemoveRightRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public IIdentifiableObject AccessSubject { get; set; } = default!;

    /// <inheritdoc/>
    [JsonInclude]
    public IIdentifiableObject StructureItem { get; set; } = default!;
  }
}
