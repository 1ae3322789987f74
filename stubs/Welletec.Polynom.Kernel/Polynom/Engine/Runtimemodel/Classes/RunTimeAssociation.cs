// Stand-in for the catalogue engine: an association of the runtime model, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeAssociation : IRunTimeAssociation
{
    public string PersistentName { get; set; }

    public RunTimeAssociationType Type { get; set; }

    public bool IsTransient { get; set; }

    public IRunTimeAssociationEnd EndA { get; set; }

    public IRunTimeAssociationEnd EndB { get; set; }

    public IRunTimeClass AssociationClass { get; set; }

    public IRunTimeAssociation AssociationAToC { get; set; }

    public IRunTimeAssociation AssociationBToC { get; set; }
}
