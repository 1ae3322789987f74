using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc />
  [Serializable]
  public class RenameFileRequest : WebApiRequest, IRenameFileRequest
  {

    /// <inheritdoc />
    public string FileName { get; set; } = string.Empty;

    /// <inheritdoc />
    public IIdentifiableObject File { get; set; }
  }
}
