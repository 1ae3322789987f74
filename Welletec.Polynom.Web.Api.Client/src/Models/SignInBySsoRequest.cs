using System;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  /// Represents a request for signing in with Single Sign On.
  /// </summary>
  public class SignInBySsoRequest : ISignInBySsoRequest
  {
    /// <summary>
    /// Gets or sets the type of client that is being signed in.
    /// </summary>
    public ClientTypes? ClientType { get; set; }
    /// <summary>
    /// Gets or sets the name of the module that is being signed in.
    /// </summary>
    public string? ModuleName { get; set; }
}
}
