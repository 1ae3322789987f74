// Stand-in for the catalogue engine: a licence a session holds. Not the real engine.
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// A licence a session holds. The stand-in has none to give (see <see cref="SessionLicenses"/>).
    /// </summary>
    public interface ILicense : IApiObject
    {
        string Description { get; }

        bool CanReleased { get; }

        string Info { get; }

        void Release();
    }
}
