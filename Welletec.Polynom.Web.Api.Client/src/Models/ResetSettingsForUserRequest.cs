using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ResetSettingsForUserRequest : IResetSettingsForUserRequest
  {
    /// <inheritdoc />
    [JsonInclude]
    public IIdentifiableObject StructureItem { get; set; } = default!;
  }
}
