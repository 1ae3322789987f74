using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Plugins.Core;

/// <summary>
/// Gives access to the catalogue session behind a user's API context.
/// </summary>
public interface IPolynomApiSessionProvider
{
    /// <summary>
    /// True while the user is signed in and the session is active.
    /// </summary>
    bool HasSession { get; }

    ISession Session { get; }
}
