// Stand-in for the catalogue engine: a package of the runtime model, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimePackage : IRunTimePackage
{
    public IEnumerable<IRunTimeClass> Classes { get; set; } = [];

    public IEnumerable<IRunTimeInterface> Interfaces { get; set; } = [];

    public IEnumerable<IRunTimeAssociation> Associations { get; set; } = [];

    public IEnumerable<IRunTimePackage> Packages { get; set; } = [];
}
