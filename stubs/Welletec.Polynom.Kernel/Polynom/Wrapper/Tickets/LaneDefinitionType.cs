// Stand-in for the catalogue engine: the kind of a lane of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    public enum LaneDefinitionType
    {
        None,
        Execution,
        Approving,
        Other
    }
}
