using System;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Carries no polymorphic attributes; the task is identified by Guid.
  /// </summary>
  public interface ICancelBackgroundTaskRequest : IWebApiRequest
  {
    Guid BackgroundTaskId { get; set; }
  }
}
