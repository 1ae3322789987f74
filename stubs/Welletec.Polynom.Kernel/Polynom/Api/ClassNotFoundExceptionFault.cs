// Stand-in for the catalogue engine: the fault contract of a request naming a class the storage does not know. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Fault contract: the class is not found.
    /// </summary>
    public class ClassNotFoundExceptionFault
    {
    }
}
