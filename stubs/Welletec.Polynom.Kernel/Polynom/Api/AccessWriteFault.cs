// Stand-in for the catalogue engine: the fault contract of a write the user has no access to. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Fault contract: no write access to the object.
    /// </summary>
    public class AccessWriteFault
    {
    }
}
