// Stand-in for the catalogue engine: a user account of a storage. Not the real engine.
namespace Welletec.Polynom.Tools.User
{
    /// <summary>
    /// A user account of a storage.
    /// </summary>
    public class UserAccount
    {
    }
}
