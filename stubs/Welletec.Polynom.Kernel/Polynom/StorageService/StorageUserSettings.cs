// Stand-in for the catalogue engine: a user of a storage in the stand-in's settings. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    public class StorageUserSettings
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public bool IsWindowsAuthorization { get; set; }

        public bool IsDisabled { get; set; }

        /// <summary> The names of the storage's roles the user is in. </summary>
        public List<string> Roles { get; set; } = [];
    }
}
