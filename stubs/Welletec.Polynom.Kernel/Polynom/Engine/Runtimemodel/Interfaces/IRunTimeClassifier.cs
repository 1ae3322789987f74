// Stand-in for the catalogue engine: a class or interface of the runtime model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeClassifier
{
    string Name { get; }

    string PersistentName { get; }

    short ShortClassId { get; }

    /// <summary> The members, inherited ones included; a member's <see cref="IRunTimeClassifierMember.Index"/> is its position here. </summary>
    IReadOnlyList<IRunTimeClassifierMember> AllMembers { get; }

    IRunTimeClassifierMember this[string name] { get; }

    IRunTimeClassifierMember this[short index] { get; }

    /// <summary> The classes that realise this classifier. </summary>
    IEnumerable<IRunTimeClass> Implementors { get; }

    IEnumerable<IRunTimeInterface> AllSuperInterfaces { get; }
}
