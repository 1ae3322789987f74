using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The action is not allowed while users sign in through external authorization.
/// </summary>
public class ExternalAuthorizationEnabledException : AccessDeniedException
{
    public ExternalAuthorizationEnabledException() : base(ErrorStrings.ExternalAuthorizationEnabled)
    {
    }
}
