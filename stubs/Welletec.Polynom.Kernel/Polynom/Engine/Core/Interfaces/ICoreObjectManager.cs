// Stand-in for the catalogue engine: the manager of a session's engine objects. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Core.Interfaces
{
    /// <summary>
    /// Manages the engine objects of a session.
    /// </summary>
    public interface ICoreObjectManager
    {
        /// <summary>
        /// The runtime model the objects belong to.
        /// </summary>
        IRunTimeModelManager ModelManager { get; }
    }
}
