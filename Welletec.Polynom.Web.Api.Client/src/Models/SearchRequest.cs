using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SearchRequest : WebApiRequest, ISearchRequest
  {
    /// <inheritdoc />
    [JsonInclude]
    public string SearchText { get; set; } = string.Empty;
    /// <inheritdoc />
    [JsonInclude]
    public FilterType ObjectTypeFilter { get; set; }
    /// <inheritdoc />
    [JsonInclude]
    public int PageNumber { get; set; }
    /// <inheritdoc />
    [JsonInclude]
    public int PageSize { get; set; }
    /// <inheritdoc />
    [JsonInclude]
    public List<IIdentifiableObject>? Scopes { get; set; }
  }
}
