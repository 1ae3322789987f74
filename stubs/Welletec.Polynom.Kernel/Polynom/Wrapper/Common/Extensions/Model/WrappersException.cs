// Stand-in for the catalogue engine: the base of the model's errors. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public class WrappersException : Exception
{
    public WrappersException(string message)
        : base(message)
    {
    }

    public WrappersException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
