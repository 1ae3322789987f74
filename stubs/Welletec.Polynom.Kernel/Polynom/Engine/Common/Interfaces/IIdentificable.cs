// Stand-in for the catalogue engine: an object the engine identifies by type code and id. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Interfaces
{
    /// <summary>
    /// An object identified by the short code of its type and its id within that type.
    /// </summary>
    public interface IIdentificable
    {
        short TypeId { get; }

        int ObjectId { get; }
    }
}
