using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RemoveManyRequest : WebApiRequest, IRemoveManyRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public List<IIdentifiableObject> Identifiers { get; set; } = new();
  }
}
