// Stand-in for the catalogue engine: keeps the namespace Welletec.Polynom.Wrapper.Common.Statics, which the callers import but name no type of. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Statics
{
    internal static class NamespaceMarker
    {
    }
}
