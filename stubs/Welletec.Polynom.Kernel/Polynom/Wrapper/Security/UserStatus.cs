// Stand-in for the catalogue engine: the status of a user. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security
{
    public enum UserStatus
    {
        Normal = 0,
        Blocked = 1,
        Dismissed = 2
    }
}
