// Stand-in for the catalogue engine: an interface of the runtime model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeInterface : IRunTimeClassifier
{
}
