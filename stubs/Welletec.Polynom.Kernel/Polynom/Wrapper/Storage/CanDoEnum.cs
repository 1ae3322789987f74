// Stand-in for the catalogue engine: the answer to whether an action may be done. Not the real engine.
namespace Welletec.Polynom.Wrapper.Storage
{
    public enum CanDoEnum
    {
        Yes,
        No,
        AskUser
    }
}
