// Stand-in for the catalogue engine: how a user sees the contents of a group. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security
{
    public enum GroupDisplayMode
    {
        List,
        Table,
        Tile
    }
}
