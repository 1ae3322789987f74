// Stand-in for the catalogue engine: the maintenance tools of a storage's database. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces
{
    /// <summary>
    /// Maintenance tools of a storage's database.
    /// </summary>
    public interface IDatabaseTools
    {
        /// <summary> The logins the database server knows for the storage. </summary>
        IEnumerable<LoginInfo> GetLogins();
    }
}
