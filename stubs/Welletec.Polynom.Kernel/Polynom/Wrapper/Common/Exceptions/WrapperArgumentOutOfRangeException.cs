// Stand-in for the catalogue engine: the error for an argument out of range of the wrapper model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Exceptions
{
    public class WrapperArgumentOutOfRangeException : ArgumentOutOfRangeException
    {
    }
}
