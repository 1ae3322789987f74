// Stand-in for the catalogue engine: what a client tells the server about itself when it opens a session. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// The client's machine and process, as the one who opens a session gives them.
    /// </summary>
    public class ClientConnectionInfo
    {
        public string MachineName { get; set; }

        public string ProcessName { get; set; }
    }
}
