using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;

namespace Welletec.Polynom.Web.Api.Data.Sources.Common
{
    /// <summary>
    /// Checks the current user's access to all tickets: it is given by the storage's permission
    /// to use the category of all tickets.
    /// </summary>
    public static class AccessibilityChecker
    {
        /// <summary>
        /// Throws when the current user may not see all tickets.
        /// </summary>
        public static void CheckTicketAccessibility(ISession session)
        {
            if (!TryGetTicketAccessibity(session, out var canSeeAllTickets) || !canSeeAllTickets)
                throw new AccessDeniedException(ErrorStrings.LowRights);
        }

        /// <summary>
        /// Reads whether the current user may see all tickets. Returns false when the storage has
        /// no such permission; the flag is then false too.
        /// </summary>
        public static bool TryGetTicketAccessibity(ISession session, out bool canSeeAllTickets)
        {
            var permission = session.Objects.GetKnownPermission(KnownPermissionKind.UseAllTicketsCategory);
            canSeeAllTickets = permission?.CurrentUserHasPermission ?? false;
            return permission != null;
        }
    }
}
