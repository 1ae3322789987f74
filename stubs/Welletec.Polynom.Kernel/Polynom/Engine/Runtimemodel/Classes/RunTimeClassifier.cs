// Stand-in for the catalogue engine: what classes and interfaces of the runtime model share, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public abstract class RunTimeClassifier : IRunTimeClassifier
{
    /// <summary> The id the classifier is found by. </summary>
    public Guid Id { get; set; }

    /// <summary> The type of the program whose objects this classifier describes. </summary>
    public Type Type { get; set; }

    public string Name { get; set; }

    public string PersistentName { get; set; }

    public short ShortClassId { get; set; }

    public IReadOnlyList<IRunTimeClassifierMember> AllMembers { get; set; } = [];

    public IEnumerable<IRunTimeClass> Implementors { get; set; } = [];

    public IEnumerable<IRunTimeInterface> AllSuperInterfaces { get; set; } = [];

    public IRunTimeClassifierMember this[string name]
    {
        get { return AllMembers.FirstOrDefault(t => t.Name == name) ?? throw new KeyNotFoundException($"{Name} has no member {name}."); }
    }

    public IRunTimeClassifierMember this[short index]
    {
        get { return AllMembers[index]; }
    }

    public override string ToString()
    {
        return Name;
    }
}
