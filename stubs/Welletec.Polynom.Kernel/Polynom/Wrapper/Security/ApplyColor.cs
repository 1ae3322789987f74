// Stand-in for the catalogue engine: when colours are applied for a user. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security
{
    public enum ApplyColor
    {
        Never,
        Always,
        OnRequest
    }
}
