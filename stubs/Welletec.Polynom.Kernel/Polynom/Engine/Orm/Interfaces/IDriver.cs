// Stand-in for the catalogue engine: the database driver of a storage. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces
{
    /// <summary>
    /// The database driver of a storage.
    /// </summary>
    public interface IDriver
    {
    }
}
