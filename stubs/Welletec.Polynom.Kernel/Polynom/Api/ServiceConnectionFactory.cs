// Stand-in for the catalogue engine: makes the connection to the application server. Not the real engine.
namespace Welletec.Polynom.Api
{
    public static class ServiceConnectionFactory
    {
        /// <summary> A connection whose address and port the caller sets. </summary>
        public static IServiceConnection Create()
        {
            return new ServiceConnection();
        }

        private class ServiceConnection : IServiceConnection
        {
            public string Address { get; set; }

            public string Port { get; set; }
        }
    }
}
