// Stand-in for the catalogue engine: the owner of soft references. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef;

/// <summary>
/// Owner of soft references.
/// </summary>
public interface ISoftReferenceHolder
{
}
