// Stand-in for the catalogue engine: the source of type codes and object ids. Not the real engine.
namespace Welletec.Polynom.Common.Extensions
{
    /// <summary>
    /// Hands out type codes and object ids.
    /// </summary>
    public interface IObjectIdGenerator
    {
        /// <summary>
        /// Returns the type code registered under the name, registering the name first if it is new.
        /// </summary>
        short EnsureTypeId(string typeName);

        /// <summary>
        /// Returns the next id of the counter with the index: each call one more than the last.
        /// </summary>
        int GetNextObjectId(int index);
    }
}
