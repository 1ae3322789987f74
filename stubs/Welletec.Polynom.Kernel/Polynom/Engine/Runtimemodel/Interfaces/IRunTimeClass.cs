// Stand-in for the catalogue engine: a class of the runtime model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeClass : IRunTimeClassifier
{
    bool IsAbstract { get; }

    bool IsPersistent { get; }

    bool CanBeReference { get; }

    /// <summary> The association this class is the association class of, or null. </summary>
    IRunTimeAssociation Association { get; }

    bool IsAssociation { get; }

    IEnumerable<IRunTimeIndex> Indexes { get; }

    IEnumerable<IRunTimeClass> AllSuperClasses { get; }

    IEnumerable<IRunTimeClass> AllSubClasses { get; }

    /// <summary> The index over exactly these members, in this order, or null. </summary>
    IRunTimeIndex GetIndex(params IRunTimeClassifierMember[] members);
}
