// Stand-in for the catalogue engine: the indexes of the id counters that are not of a stored type. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common
{
    public static class ObjectTypeIndex
    {
        /// <summary> The counter of the ids of the objects the API makes that are not stored. </summary>
        public const int ApiObjects = -1;
    }
}
