// Stand-in for the catalogue engine: an index of a runtime class, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeIndex : IRunTimeIndex
{
    public bool IsPrimary { get; set; }

    public bool IsUnique { get; set; }

    public bool IsClustered { get; set; }

    public IEnumerable<IRunTimeClassifierMember> Members { get; set; } = [];
}
