using System;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc /> 
  [Serializable]
  public class SearchStatusResponse : WebApiResponse, ISearchStatusResponse
  {
    /// <inheritdoc /> 
    public SearchStatusEnum Status { get; set; }
  }
}
