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
        Fail
    }
}
