/*
 * Builds access-denied errors from localized messages, one factory per case; every instance keeps
 * the default Code, since only AppException's message constructor is reached.
 */
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The user lacks the right for the action: answered with 403.
/// </summary>
public class AccessDeniedException : AppException
{
    public AccessDeniedException() : this(ErrorStrings.AccessDenied)
    {
    }

    public AccessDeniedException(string message) : base(message)
    {
    }

    /// <summary>
    /// string.Format puts name into the localized DeleteAccessDenied text; a null name formats as
    /// an empty slot.
    /// </summary>
    public static AccessDeniedException Delete(string name) => new(string.Format(ErrorStrings.DeleteAccessDenied, name));

    public static AccessDeniedException WriteDocument() => new(ErrorStrings.WriteDocumentAccessDenied);

    public static AccessDeniedException WriteStandardSpecifications() => new(ErrorStrings.WriteStandardSpecificationsAccessDenied);
}
