// Stand-in for the catalogue engine: the connection data of a storage. Not the real engine.
namespace Welletec.Polynom.Tools.Config
{
    /// <summary>
    /// Connection data of a storage.
    /// </summary>
    public class ConnectionDto
    {
        public string Name { get; set; }

        public string Address { get; set; }

        public string Port { get; set; }
    }
}
