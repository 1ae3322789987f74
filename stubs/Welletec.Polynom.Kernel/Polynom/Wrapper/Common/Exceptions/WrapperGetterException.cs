// Stand-in for the catalogue engine: the error for a property of the wrapper model that cannot be read. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Exceptions
{
    public class WrapperGetterException : InvalidOperationException
    {
    }
}
