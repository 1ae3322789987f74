// Stand-in for the catalogue engine: what the users of a lane may do. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    [Flags]
    public enum LanePermissions
    {
        None = 0,
        Deletion = 1,
        EditingInitializationProperties = 2,
        EditingProperties = 4
    }
}
