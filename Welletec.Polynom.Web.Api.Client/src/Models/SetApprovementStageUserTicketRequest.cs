using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SetApprovementStageUserTicketRequest : WebApiRequest, ISetApprovementStageUserTicketRequest
  {
    /// <inheritdoc/>
    public int TicketId { get; set; }

    /// <inheritdoc/>
    public int UserId { get; set; }

    /// <inheritdoc/>
    public int ApprovementStageNumber { get; set; }
  }
}
