// Stand-in for the catalogue engine: an association of the runtime model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeAssociation
{
    string PersistentName { get; }

    RunTimeAssociationType Type { get; }

    bool IsTransient { get; }

    IRunTimeAssociationEnd EndA { get; }

    IRunTimeAssociationEnd EndB { get; }

    /// <summary> The association class, or null. </summary>
    IRunTimeClass AssociationClass { get; }

    /// <summary> With an association class: the association from end A to the association class. </summary>
    IRunTimeAssociation AssociationAToC { get; }

    /// <summary> With an association class: the association from end B to the association class. </summary>
    IRunTimeAssociation AssociationBToC { get; }
}
