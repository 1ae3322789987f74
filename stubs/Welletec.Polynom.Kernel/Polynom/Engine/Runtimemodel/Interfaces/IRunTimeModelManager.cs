// Stand-in for the catalogue engine: the runtime model of a storage. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    /// <summary>
    /// Gives access to the runtime model.
    /// </summary>
    public interface IRunTimeModelManager
    {
        /// <summary>
        /// Finds the classifier with the given short code.
        /// </summary>
        bool TryGetClassifier(short shortClassId, out IRunTimeClassifier classifier);
    }
}
