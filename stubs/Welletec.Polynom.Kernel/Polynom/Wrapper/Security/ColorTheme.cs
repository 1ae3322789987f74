// Stand-in for the catalogue engine: the colour theme a user chose. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security
{
    public enum ColorTheme
    {
        Light,
        Dark,
        Gray
    }
}
