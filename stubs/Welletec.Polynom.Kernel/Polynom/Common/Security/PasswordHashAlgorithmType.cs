// Stand-in for the catalogue engine: the algorithms a password hash is made with. Not the real engine.
namespace Welletec.Polynom.Common.Security
{
    public enum PasswordHashAlgorithmType
    {
        Pbkdf2Sha256 = 1,
        Plain = 2
    }
}
