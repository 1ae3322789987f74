using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RemoveTablePropertyRowRequest : AddTablePropertyRowRequest, IRemoveTablePropertyRowRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public int TargetRow { get; set; }
  }
}
