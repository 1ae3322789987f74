// Stand-in for the catalogue engine: a user account of a storage. Not the real engine.
using Welletec.Polynom.Common.Security;

namespace Welletec.Polynom.Tools.User
{
    /// <summary>
    /// A user account of a storage.
    /// </summary>
    public class UserAccount
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public PasswordHash PasswordHash { get; set; }

        public bool IntegratedSecurity { get; set; }

        /// <summary>
        /// An account that signs in with the Windows login given.
        /// </summary>
        public static UserAccount Create(bool integratedSecurity, string userName)
        {
            return new UserAccount { IntegratedSecurity = integratedSecurity, UserName = userName };
        }

        /// <summary>
        /// An account that signs in with the user name and password given.
        /// </summary>
        public static UserAccount Create(string userName, string password)
        {
            return new UserAccount { UserName = userName, Password = password };
        }
    }
}
