// Stand-in for the catalogue engine: IRunTimeClassifier, a classifier of the engine's run-time model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    public interface IRunTimeClassifier
    {
        short ShortClassId { get; }
    }
}
