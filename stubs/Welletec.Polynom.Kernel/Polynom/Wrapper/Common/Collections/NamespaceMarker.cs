// Stand-in for the catalogue engine: keeps the namespace Welletec.Polynom.Wrapper.Common.Collections, which the callers import but name no type of. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Collections
{
    internal static class NamespaceMarker
    {
    }
}
