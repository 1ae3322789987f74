// Stand-in for the catalogue engine: the maintenance tools of a storage held in memory. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.StorageService
{
    public class DatabaseTools : IDatabaseTools
    {
        private readonly IDriver _driver;

        public DatabaseTools(IDriver driver)
        {
            _driver = driver;
        }

        /// <summary> The users the settings give the storage. </summary>
        public IEnumerable<LoginInfo> GetLogins()
        {
            var storage = StorageServer.Find(_driver.InitialCatalog);
            return storage == null
                ? []
                : storage.Users.Select(t => new LoginInfo(t.Login, t.IsWindowsAuthorization, t.IsDisabled)).ToList();
        }
    }
}
