// Stand-in for the catalogue engine: an attribute of a runtime classifier. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeAttribute : IRunTimeClassifierMember
{
    bool IsDelayedFetch { get; }

    bool IsAlwaysFetch { get; }

    bool HasHashAttributes { get; }

    IReadOnlyList<IRunTimeAttribute> HashAttributes { get; }
}
