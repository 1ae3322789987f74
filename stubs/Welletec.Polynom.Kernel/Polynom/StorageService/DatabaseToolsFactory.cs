// Stand-in for the catalogue engine: makes the maintenance tools of a storage's database. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.StorageService
{
    public static class DatabaseToolsFactory
    {
        public static IDatabaseTools Create(IDriver driver)
        {
            return new DatabaseTools(driver);
        }
    }
}
