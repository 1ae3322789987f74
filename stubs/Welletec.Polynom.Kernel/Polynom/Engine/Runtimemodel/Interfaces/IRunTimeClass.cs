// Stand-in for the catalogue engine: a class of the run-time model (borrowed here for the data classes; the Engine stand-in holds its members). Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    public interface IRunTimeClass : IRunTimeClassifier
    {
        short ShortClassId { get; }
    }
}
