// Stand-in for the catalogue engine: the error for a wrong argument of the wrapper model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Exceptions
{
    public class WrapperArgumentException : ArgumentException
    {
    }
}
