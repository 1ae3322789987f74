namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Keeps the users' API contexts by session id.
/// </summary>
public interface IPolynomApiService
{
    int Count { get; }

    /// <summary>
    /// True when a context with an active session is kept under this id.
    /// </summary>
    bool Contains(string sessionId);

    bool TryGet(string sessionId, out IPolynomApi api);

    /// <summary>
    /// Creates and keeps a context; with no id a new one is made.
    /// </summary>
    IPolynomApi Create(string sessionId = null);

    /// <summary>
    /// Drops the context and signs it out.
    /// </summary>
    bool Remove(string sessionId);

    /// <summary>
    /// Drops every context.
    /// </summary>
    void Clear();

    /// <summary>
    /// Drops the contexts that are idle too long or whose session is gone.
    /// </summary>
    void Clean();
}
