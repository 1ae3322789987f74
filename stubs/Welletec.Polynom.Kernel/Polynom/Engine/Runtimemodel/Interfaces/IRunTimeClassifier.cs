// Stand-in for the catalogue engine: a class or interface of the runtime model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    /// <summary>
    /// A class or interface of the runtime model.
    /// </summary>
    public interface IRunTimeClassifier
    {
        /// <summary>
        /// Short code of the classifier, the type code of its objects.
        /// </summary>
        short ShortClassId { get; }

        /// <summary>
        /// The member with the given name.
        /// </summary>
        IRunTimeClassifierMember this[string name] { get; }
    }
}
