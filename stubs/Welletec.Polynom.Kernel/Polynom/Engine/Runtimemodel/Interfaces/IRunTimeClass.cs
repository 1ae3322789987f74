// Stand-in for the catalogue engine: IRunTimeClass, a class of the engine's run-time model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    public interface IRunTimeClass : IRunTimeClassifier
    {
    }
}
