// Stand-in for the catalogue engine: the mode a session's client works in. Not the real engine.
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// The client type a session was opened with; only an administrator's session may load data in.
    /// </summary>
    public class ClientModeControl : IClientModeControl
    {
        public ClientType ClientType { get; set; }

        public bool IsAdminAndImportAllowed => ClientType == ClientType.Administrator;
    }
}
