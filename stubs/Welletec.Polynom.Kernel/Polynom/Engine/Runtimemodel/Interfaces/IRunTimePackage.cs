// Stand-in for the catalogue engine: a package of the runtime model. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimePackage
{
    IEnumerable<IRunTimeClass> Classes { get; }

    IEnumerable<IRunTimeInterface> Interfaces { get; }

    IEnumerable<IRunTimeAssociation> Associations { get; }

    IEnumerable<IRunTimePackage> Packages { get; }
}
