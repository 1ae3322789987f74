// Stand-in for the catalogue engine: keeps the namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ExecutionEvents, which the callers import but name no type of. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ExecutionEvents
{
    internal static class NamespaceMarker
    {
    }
}
