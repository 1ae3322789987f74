// Stand-in for the catalogue engine: what attributes and roles share, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public abstract class RunTimeClassifierMember : IRunTimeClassifierMember
{
    public short Index { get; set; }

    public string Name { get; set; }

    public string PersistentName { get; set; }

    public bool IsDerived { get; set; }

    public bool IsPersistent { get; set; }

    public bool PersistentIsIndexed { get; set; }

    public int PersistentIndexGroup { get; set; }

    public int PersistentIndexGroupPosition { get; set; }

    public bool PersistentIsUnique { get; set; }

    public override string ToString()
    {
        return Name;
    }
}
