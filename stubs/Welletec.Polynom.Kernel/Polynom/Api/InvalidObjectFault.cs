// Stand-in for the catalogue engine: the fault contract of an object (a session) that is no longer valid. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Fault contract: the object is no longer valid.
    /// </summary>
    public class InvalidObjectFault
    {
    }
}
