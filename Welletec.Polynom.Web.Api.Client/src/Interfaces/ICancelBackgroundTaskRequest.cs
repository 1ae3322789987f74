/*
 * Contract for a web API request that cancels a background task; unknown implementations serialize
 * as this interface, while CancelBackgroundTaskRequest is a registered derived type.
 */
using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// The task is identified by Guid.
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CancelBackgroundTaskRequest))]
  public interface ICancelBackgroundTaskRequest : IWebApiRequest
  {
    Guid BackgroundTaskId { get; set; }
  }
}
