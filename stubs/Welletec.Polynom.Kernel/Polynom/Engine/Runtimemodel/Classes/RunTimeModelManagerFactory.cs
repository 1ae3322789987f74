// Stand-in for the catalogue engine: RunTimeModelManagerFactory, which keeps the run-time classes of the model's data classes. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes
{
    public static class RunTimeModelManagerFactory
    {
        private static readonly Dictionary<Type, IRunTimeClassifier> Classifiers = new Dictionary<Type, IRunTimeClassifier>();

        /// <summary>
        /// Returns the run-time class of a data class; the first request registers it under the next short class id.
        /// </summary>
        public static IRunTimeClassifier GetRunTimeClassifier(Type type)
        {
            lock (Classifiers)
            {
                if (!Classifiers.TryGetValue(type, out var classifier))
                {
                    classifier = new RunTimeClass((short)(Classifiers.Count + 1));
                    Classifiers.Add(type, classifier);
                }

                return classifier;
            }
        }

        private sealed class RunTimeClass : IRunTimeClass
        {
            public RunTimeClass(short shortClassId)
            {
                ShortClassId = shortClassId;
            }

            public short ShortClassId { get; }

            public Dictionary<string, IRunTimeClassifierMember> Members { get; } = new Dictionary<string, IRunTimeClassifierMember>();

            public IRunTimeClassifierMember this[string name] => Members.TryGetValue(name, out var member) ? member : null;
        }
    }
}
