using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc />
  [Serializable]
  public class ReplaceRequest : WebApiRequest, IReplaceRequest
  {
    /// <inheritdoc />
    public string TemporaryFileName { get; set; } = string.Empty;

    /// <inheritdoc />
    public IIdentifiableObject File { get; set; } = default!;
  }
}
