// Stand-in for the catalogue engine: the description of a storage a session is opened on. Not the real engine.
using Welletec.Polynom.Tools.Config;
using Welletec.Polynom.Wrapper.FullMdm.Manual.SpecInterfaces;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// A storage the server serves, as the one who opens a session on it names it.
    /// </summary>
    public class SessionDefinition : ISessionDefinition
    {
        public Guid StorageId { get; set; }

        public string DisplayName { get; set; }

        public string ServiceName { get; set; }

        public ConnectionDto Connection { get; set; }

        public byte[] CustomConfiguration { get; set; }

        public ISessionDefinition Clone()
        {
            return (SessionDefinition)MemberwiseClone();
        }
    }
}
