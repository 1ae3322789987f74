// Stand-in for the catalogue engine: how an association end reaches an association class, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeAssociationClassInfo : IRunTimeAssociationClassInfo
{
    public IRunTimeClass AssociationClass { get; set; }

    public IRunTimeAssociationEnd SourceEnd { get; set; }

    public IRunTimeAssociationEnd TargetEnd { get; set; }
}
