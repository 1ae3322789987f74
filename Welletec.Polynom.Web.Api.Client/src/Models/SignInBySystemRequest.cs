using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  /// Represents a request for signing in by the system using SSO.
  /// </summary>
  public class SignInBySystemRequest : SignInBySsoRequest, ISignInBySystemRequest
  {
    /// <summary>
    /// Gets or sets the unique identifier of the storage to sign in to.
    /// </summary>
    public string StorageId { get; set; } = string.Empty;
  }
}
