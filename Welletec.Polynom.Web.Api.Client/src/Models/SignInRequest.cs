using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  /// Represents a request for signing in.
  /// </summary>
  public class SignInRequest : SignInBySystemRequest, ISignInRequest
  {
    /// <summary>
    /// Gets or sets the login credential for signing in.
    /// </summary>
    public string? Login { get; set; }

    /// <summary>
    /// Gets or sets the password credential for signing in.
    /// </summary>
    public string? Password { get; set; }
}
}
