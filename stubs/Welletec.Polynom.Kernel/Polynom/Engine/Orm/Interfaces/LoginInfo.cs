// Stand-in for the catalogue engine: a login of the database server. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces
{
    public class LoginInfo
    {
        public LoginInfo(string userName, bool isWindowsAuthorization, bool isDisabled)
        {
            UserName = userName;
            IsWindowsAuthorization = isWindowsAuthorization;
            IsDisabled = isDisabled;
        }

        public string UserName { get; }

        public bool IsWindowsAuthorization { get; }

        public bool IsDisabled { get; }
    }
}
