using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RemoveRoleRequest : WebApiRequest, IRemoveRoleRequest
  {
    /// <inheritdoc/>
    public int RoleId { get; set; }

    /// <inheritdoc/>
    public int UserId { get; set; }
  }
}
