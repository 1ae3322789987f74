// Stand-in for the catalogue engine: a role of a runtime classifier, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

/// <summary>
/// The member through which the owner reaches an association end; what the end says of itself the role says
/// too.
/// </summary>
public class RunTimeRole : RunTimeClassifierMember, IRunTimeRole
{
    public IRunTimeClassifier Owner { get; set; }

    public IRunTimeAssociationEnd AssociationEnd { get; set; }

    public bool IsCorrelates { get; set; }

    public IRunTimeAssociation Association => AssociationEnd.Association;

    public bool IsMultiple => AssociationEnd.IsMultiple;

    public bool IsOrdered => AssociationEnd.IsOrdered;

    public MultiplicityKind Kind => AssociationEnd.Kind;

    public IRunTimeAssociationClassInfo AssociationClassInfo => AssociationEnd.AssociationClassInfo;
}
