// Stand-in for the catalogue engine: the licences of a session. Not the real engine.
using ISession = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession;

namespace Welletec.Polynom.Api
{
    public static class SessionLicenses
    {
        extension(ISession session)
        {
            /// <summary>
            /// The licences the session holds. The stand-in has no licence to give, so a session never takes one and
            /// the list is empty; there is nothing to release either.
            /// </summary>
            public IReadOnlyList<ILicense> Licenses => [];
        }
    }
}
