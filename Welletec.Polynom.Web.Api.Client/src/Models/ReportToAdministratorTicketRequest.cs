using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ReportToAdministratorTicketRequest : WebApiRequest, IReportToAdministratorTicketRequest
  {
    /// <inheritdoc/>
    public int TicketId { get; set; }

    /// <inheritdoc/>
    public string? Note { get; set; }
  }
}
