using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SecurityTreeRequest : WebApiRequest, ISecurityTreeRequest
  {
    /// <inheritdoc/>
    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    /// <inheritdoc/>
    public string? FilterString { get; set; } = string.Empty;

    /// <inheritdoc/>
    public int PageNumber { get; set; }

    /// <inheritdoc/>
    public int PageSize { get; set; }
  }
}
