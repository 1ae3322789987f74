// Stand-in for the catalogue engine: how an association end reaches an association class. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeAssociationClassInfo
{
    IRunTimeClass AssociationClass { get; }

    /// <summary> The end whose objects own the association class objects. </summary>
    IRunTimeAssociationEnd SourceEnd { get; }

    /// <summary> The end whose objects the association class objects lead to. </summary>
    IRunTimeAssociationEnd TargetEnd { get; }
}
