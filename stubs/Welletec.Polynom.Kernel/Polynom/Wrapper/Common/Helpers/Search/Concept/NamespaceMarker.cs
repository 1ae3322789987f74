// Stand-in for the catalogue engine: keeps the namespace Welletec.Polynom.Wrapper.Common.Helpers.Search.Concept, which the callers import but name no type of. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Helpers.Search.Concept
{
    internal static class NamespaceMarker
    {
    }
}
