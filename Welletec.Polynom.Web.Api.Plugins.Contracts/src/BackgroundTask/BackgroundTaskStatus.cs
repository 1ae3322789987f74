namespace Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask
{
    /// <summary>
    /// InProgress is the zero value and the default.
    /// </summary>
    public enum BackgroundTaskStatus
    {
        InProgress,
        Canceled,
        Ready,
        Fail,
        /// <summary>
        /// The outcomes of a job's transaction: rolled back on cancellation, committed, rolled back on an error.
        /// </summary>
        Aborted,
        Success,
        Error
    }
}
