using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ReplaceTablePropertyRowRequest : RemoveTablePropertyRowRequest, IReplaceTablePropertyRowRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public int NewPosition { get; set; }
  }
}
