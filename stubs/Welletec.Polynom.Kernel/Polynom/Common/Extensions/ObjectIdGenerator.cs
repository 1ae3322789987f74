// Stand-in for the catalogue engine: hands out type codes and object ids. Not the real engine.
using System.Collections.Concurrent;
using Welletec.Polynom.Engine.Runtimemodel.Classes;

namespace Welletec.Polynom.Common.Extensions
{
    /// <summary>
    /// Type codes come from the one code space of the runtime model; object ids from a counter per index, shared
    /// by the sessions of the process so that two sessions never hand out the same id.
    /// </summary>
    public class ObjectIdGenerator : IObjectIdGenerator
    {
        private static readonly ConcurrentDictionary<int, int[]> Counters = new();

        public short EnsureTypeId(string typeName)
        {
            return RunTimeModelManagerFactory.EnsureTypeId(typeName);
        }

        public int GetNextObjectId(int index)
        {
            return Interlocked.Increment(ref Counters.GetOrAdd(index, _ => new int[1])[0]);
        }
    }
}
