// Stand-in for the catalogue engine: the connection to the application server that serves the storages. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Where the application server that serves the storages is reached.
    /// </summary>
    public interface IServiceConnection
    {
        string Address { get; set; }

        string Port { get; set; }
    }
}
