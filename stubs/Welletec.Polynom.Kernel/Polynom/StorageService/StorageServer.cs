// Stand-in for the catalogue engine: the storages the stand-in serves, from its settings. Not the real engine.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// The storages the stand-in serves and their users, as given by the settings the server reads at start.
    /// </summary>
    public static class StorageServer
    {
        /// <summary> The stand-in's settings file, shipped beside the program. </summary>
        public const string SettingsFileName = "Welletec.Polynom.Kernel.json";

        public static List<StorageSettings> Storages { get; } = [];

        /// <summary> The storages of the stand-in's settings file beside the program, if it is there, are served from the start. </summary>
        static StorageServer()
        {
            var path = Path.Combine(AppContext.BaseDirectory, SettingsFileName);
            if (File.Exists(path))
            {
                Load(path);
            }
        }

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

        /// <summary>
        /// Reads the storages and their users from the stand-in's settings file (<c>Storages[]</c> with <c>StorageId</c>,
        /// <c>DisplayName</c>, <c>ServiceName</c> and <c>Users[]</c> of <c>UserName</c>, <c>Password</c> and the names of their <c>Roles</c>) and serves them.
        /// </summary>
        private static void Load(string path)
        {
            using var document = JsonDocument.Parse(File.ReadAllText(path));
            lock (Storages)
            {
                foreach (var storage in document.RootElement.GetProperty("Storages").EnumerateArray())
                {
                    var displayName = storage.GetProperty("DisplayName").GetString();
                    Storages.RemoveAll(t => string.Equals(t.Name, displayName, StringComparison.OrdinalIgnoreCase));
                    Storages.Add(new StorageSettings
                    {
                        Name = displayName,
                        StorageId = storage.GetProperty("StorageId").GetGuid(),
                        DisplayName = displayName,
                        ServiceName = storage.GetProperty("ServiceName").GetString(),
                        ElementFactories = storage.TryGetProperty("ElementFactories", out var factories) ? factories.Deserialize<List<ElementFactorySettings>>() : [],
                        Users = storage.GetProperty("Users").EnumerateArray().Select(user => new StorageUserSettings
                        {
                            Login = user.GetProperty("UserName").GetString(),
                            Password = user.GetProperty("Password").GetString(),
                            Roles = user.TryGetProperty("Roles", out var roles) ? roles.EnumerateArray().Select(role => role.GetString()).ToList() : []
                        }).ToList(),
                        TicketBusinessProcess = storage.TryGetProperty("TicketBusinessProcess", out var process) ? process.Deserialize<TicketBusinessProcessSettings>() : null,
                        Formulas = storage.TryGetProperty("Formulas", out var formulas) ? formulas.Deserialize<StorageFormulasSettings>() : null
                    });
                }
            }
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
