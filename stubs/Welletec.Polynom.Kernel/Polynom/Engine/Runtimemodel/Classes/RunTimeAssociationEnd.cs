// Stand-in for the catalogue engine: an end of an association, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeAssociationEnd : IRunTimeAssociationEnd
{
    public string Name { get; set; }

    public string PersistentName { get; set; }

    public IRunTimeAssociation Association { get; set; }

    public IRunTimeAssociationEnd OtherEnd => Association.EndA == this ? Association.EndB : Association.EndA;

    public IRunTimeClassifier Classifier { get; set; }

    public bool IsMultiple { get; set; }

    public bool IsOrdered { get; set; }

    public MultiplicityKind Kind { get; set; }

    public IRunTimeAssociationClassInfo AssociationClassInfo { get; set; }
}
