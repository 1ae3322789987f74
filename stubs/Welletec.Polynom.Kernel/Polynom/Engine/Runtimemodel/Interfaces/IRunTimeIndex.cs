// Stand-in for the catalogue engine: an index of a runtime class. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeIndex
{
    bool IsPrimary { get; }

    bool IsUnique { get; }

    bool IsClustered { get; }

    IEnumerable<IRunTimeClassifierMember> Members { get; }
}
