// Stand-in for the catalogue engine: the direction in which a compatibility of a link definition works. Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties
{
    public enum CompatibilityDirection
    {
        Undefined = 0,
        Ingoing = 1,
        Outgoing = 2
    }
}
