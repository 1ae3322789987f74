using Welletec.Polynom.Wrapper.FullMdm.Resources;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog.Exceptions;

/// <summary>
/// Describes an exception that is thrown when a failure occurs due to open transactions while trying to change the logging state.
/// </summary>
public class CannotChangeIsLoggingEnabledException : Exception
{
    /// <summary>
    /// The message comes from localized resources; no inner exception or custom text can be
    /// supplied.
    /// </summary>
    public CannotChangeIsLoggingEnabledException() : base(
        ErrorResources.LoggingToggleErrorDueToOpenTransactions)
    {
    }
}
