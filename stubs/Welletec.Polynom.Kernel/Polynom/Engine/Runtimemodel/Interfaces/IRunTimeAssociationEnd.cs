// Stand-in for the catalogue engine: an end of an association. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeAssociationEnd
{
    string Name { get; }

    string PersistentName { get; }

    IRunTimeAssociation Association { get; }

    IRunTimeAssociationEnd OtherEnd { get; }

    /// <summary> The classifier at this end. </summary>
    IRunTimeClassifier Classifier { get; }

    bool IsMultiple { get; }

    bool IsOrdered { get; }

    MultiplicityKind Kind { get; }

    IRunTimeAssociationClassInfo AssociationClassInfo { get; }
}
