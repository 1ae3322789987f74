// Stand-in for the catalogue engine: the kinds of database system a storage can live in. Not the real engine.
namespace Welletec.Polynom.Common
{
    /// <summary>
    /// Kinds of database system.
    /// </summary>
    public enum DbmsTypes
    {
    }
}
