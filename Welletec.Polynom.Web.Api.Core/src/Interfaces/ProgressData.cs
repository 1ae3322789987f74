namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// The progress of a long operation, in percent, as sent to the clients.
/// </summary>
public class ProgressData
{
    public int Progress { get; set; }
}
