// Stand-in for the catalogue engine: an interface of the runtime model, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeInterface : RunTimeClassifier, IRunTimeInterface
{
}
