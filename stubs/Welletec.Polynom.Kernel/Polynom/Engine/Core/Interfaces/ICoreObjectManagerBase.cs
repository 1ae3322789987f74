// Stand-in for the catalogue engine: what every manager of stored objects has. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Interfaces;

public interface ICoreObjectManagerBase
{
    IRunTimeModelManager ModelManager { get; }
}
