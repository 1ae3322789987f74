// Stand-in for the catalogue engine: the settings of the application server service. Not the real engine.
namespace Welletec.Polynom.Tools.Config
{
    /// <summary>
    /// Settings of the application server service.
    /// </summary>
    public interface IServiceConfiguration
    {
        /// <summary>
        /// Displayed name of the server.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Address the server is reached at.
        /// </summary>
        string Address { get; }

        /// <summary>
        /// Port the server is reached at.
        /// </summary>
        string Port { get; }

        /// <summary>
        /// Names of the external authorization queues the server consumes.
        /// </summary>
        ICollection<string> ExternalAuthorizationQueues { get; }

        /// <summary>
        /// Saves the queue names back to the settings file they were read from.
        /// </summary>
        void Write();
    }
}
