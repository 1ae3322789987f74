/*
 * Exception for an attempt to delete a pinned toast message, thrown by
 * ToastMessage.DeleteNotPinned.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model.Exceptions;

public class CannotDeletePinnedToastMessageException : WrappersException
{
    public CannotDeletePinnedToastMessageException(string message) : base(message, null)
    {
    }
}
