namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// An error of the web server; the error handler sends its <see cref="Code"/> to the client.
/// </summary>
public class AppException : Exception
{
    public AppException(string message, Exception innerException = null) : base(message, innerException)
    {
    }

    /// <summary>
    /// An error with the code the client gets for it.
    /// </summary>
    public AppException(int code, string message) : base(message)
    {
        Code = code;
    }

    public int Code { get; protected init; } = ErrorCodes.Unknown;
}
