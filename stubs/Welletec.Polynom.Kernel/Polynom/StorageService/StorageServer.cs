// Stand-in for the catalogue engine: the storages the stand-in serves, from its settings. Not the real engine.
using System.Security.Cryptography;
using System.Text;

namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// The storages the stand-in serves and their users, as given by the settings the server reads at start.
    /// </summary>
    public static class StorageServer
    {
        public static List<StorageSettings> Storages { get; } = [];

        /// <summary>
        /// Signs the login in to the storage: refused when the settings do not give the storage, or give it no such
        /// login, or the login is disabled, or the password is wrong. A login of Windows authorization signs in
        /// without a password.
        /// </summary>
        public static StorageUserSettings SignIn(string storageName, string login, string password, bool integratedSecurity)
        {
            var storage = Find(storageName) ?? throw new UnauthorizedAccessException($"The storage {storageName} is not served.");
            var user = storage.Users.FirstOrDefault(t => string.Equals(t.Login, login, StringComparison.OrdinalIgnoreCase));
            if (user == null || user.IsDisabled)
            {
                throw new UnauthorizedAccessException($"The login {login} may not sign in to the storage {storageName}.");
            }

            var passwordAccepted = integratedSecurity
                ? user.IsWindowsAuthorization
                : !user.IsWindowsAuthorization && CryptographicOperations.FixedTimeEquals(
                    SHA256.HashData(Encoding.UTF8.GetBytes(password ?? string.Empty)),
                    SHA256.HashData(Encoding.UTF8.GetBytes(user.Password ?? string.Empty)));
            if (!passwordAccepted)
            {
                throw new UnauthorizedAccessException($"Wrong password for the login {login}.");
            }

            return user;
        }

        /// <summary> The storage with the name (case ignored), or null. </summary>
        public static StorageSettings Find(string name)
        {
            lock (Storages)
            {
                return Storages.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
