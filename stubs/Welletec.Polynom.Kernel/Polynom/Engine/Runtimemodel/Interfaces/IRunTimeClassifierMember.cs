// Stand-in for the catalogue engine: a member (attribute or role) of a runtime classifier. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeClassifierMember
{
    short Index { get; }

    string Name { get; }

    string PersistentName { get; }

    bool IsDerived { get; }

    bool IsPersistent { get; }

    bool PersistentIsIndexed { get; }

    int PersistentIndexGroup { get; }

    int PersistentIndexGroupPosition { get; }

    bool PersistentIsUnique { get; }
}
