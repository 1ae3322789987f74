// Stand-in for the catalogue engine: LinkDefDirection, the link def direction values of the property model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties
{
    public enum LinkDefDirection
    {
        None = 0,
        Equal = 1,
        Forward = 2,
        Backward = 3,
    }
}
