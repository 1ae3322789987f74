// Stand-in for the catalogue engine: IRunTimeRole, a role of the engine's run-time model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    public interface IRunTimeRole
    {
    }
}
