// Stand-in for the catalogue engine: the highlight colour a user chose. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security
{
    public enum ColorHighlight
    {
        Blue,
        Green,
        Pink
    }
}
