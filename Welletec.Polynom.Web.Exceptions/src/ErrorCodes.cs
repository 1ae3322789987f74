namespace Welletec.Polynom.Web.Exceptions;

/// <summary>
/// The codes the error handler sends to the client beside the message.
/// </summary>
public static class ErrorCodes
{
    public const int Unknown = 0;

    public const int InvalidStorageVersion = 1;

    /// <summary>
    /// An object the request names or needs is missing.
    /// </summary>
    public const int NotFound = 2;
}
