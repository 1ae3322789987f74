using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/> 
  [Serializable]
  public class SessionRecordsGroup : TimedRecordsGroup, ISessionRecordsGroup
  {
    /// <inheritdoc/>
    public string MachineName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public string ModuleName { get; set; } = string.Empty;

    /// <inheritdoc/>
    public SessionRecordsGroupResult SessionResult { get; set; }

    /// <inheritdoc/>
    public IUser User { get; set; } = default!;
    /// <inheritdoc />
    public int IconCode { get; set; }
    /// <inheritdoc />
    public int? IconColor { get; set; }
  }
}
