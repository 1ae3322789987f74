/*
 * Request body that names, by its Guid, the background task to cancel.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class CancelBackgroundTaskRequest : WebApiRequest, ICancelBackgroundTaskRequest
  {
    public Guid BackgroundTaskId { get; set; }
  }
}
