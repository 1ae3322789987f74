// Stand-in for the catalogue engine: the runtime model of a storage (its models and their classes). Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeModelManager
{
    /// <summary> Identifies this state of the model; a changed model has another hash. </summary>
    Guid Hash { get; }

    IEnumerable<IRunTimeModel> Models { get; }

    bool TryGetClass(short shortClassId, out IRunTimeClass runTimeClass);

    bool TryGetClassifier(short shortClassId, out IRunTimeClassifier classifier);
}
