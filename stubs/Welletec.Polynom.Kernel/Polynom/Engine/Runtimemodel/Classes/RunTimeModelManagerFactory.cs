// Stand-in for the catalogue engine: the run-time classes of the data classes, one per type, numbered in the order they are asked for (borrowed here for the data classes). Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes
{
    public static class RunTimeModelManagerFactory
    {
        private static readonly Dictionary<Type, IRunTimeClass> Classes = new Dictionary<Type, IRunTimeClass>();

        public static IRunTimeClassifier GetRunTimeClassifier(Type type)
        {
            lock (Classes)
            {
                if (!Classes.TryGetValue(type, out var runTimeClass))
                {
                    runTimeClass = new RunTimeClass((short)(Classes.Count + 1));
                    Classes.Add(type, runTimeClass);
                }

                return runTimeClass;
            }
        }

        private sealed class RunTimeClass : IRunTimeClass
        {
            public RunTimeClass(short shortClassId)
            {
                ShortClassId = shortClassId;
            }

            public short ShortClassId { get; }
        }
    }
}
