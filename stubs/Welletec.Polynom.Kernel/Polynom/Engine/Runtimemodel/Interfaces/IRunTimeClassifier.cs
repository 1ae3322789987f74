// Stand-in for the catalogue engine: a classifier of the run-time model (borrowed here for the data classes; the Engine stand-in holds its members). Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    public interface IRunTimeClassifier
    {
    }
}
