// Stand-in for the catalogue engine: one model of the runtime model, the root package of its classes. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeModel : IRunTimePackage
{
}
