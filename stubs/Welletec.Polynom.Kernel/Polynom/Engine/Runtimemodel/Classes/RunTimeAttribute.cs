// Stand-in for the catalogue engine: what attributes share, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public abstract class RunTimeAttribute : RunTimeClassifierMember, IRunTimeAttribute
{
    public bool IsDelayedFetch { get; set; }

    public bool IsAlwaysFetch { get; set; }

    public bool HasHashAttributes => HashAttributes.Count > 0;

    public IReadOnlyList<IRunTimeAttribute> HashAttributes { get; set; } = [];
}
