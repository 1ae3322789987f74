// Stand-in for the catalogue engine: the arguments of a session's Faulted event. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// The error that put a session into an invalid state.
    /// </summary>
    public class FaultedEventArgs : EventArgs
    {
        public FaultedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
