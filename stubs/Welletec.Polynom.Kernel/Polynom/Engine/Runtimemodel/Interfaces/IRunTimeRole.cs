// Stand-in for the catalogue engine: a role: the member through which a classifier reaches an association end. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeRole : IRunTimeClassifierMember
{
    IRunTimeClassifier Owner { get; }

    IRunTimeAssociationEnd AssociationEnd { get; }

    IRunTimeAssociation Association { get; }

    bool IsMultiple { get; }

    bool IsOrdered { get; }

    MultiplicityKind Kind { get; }

    IRunTimeAssociationClassInfo AssociationClassInfo { get; }

    /// <summary> Whether the role is stored in its owner's own table. </summary>
    bool IsCorrelates { get; }
}
