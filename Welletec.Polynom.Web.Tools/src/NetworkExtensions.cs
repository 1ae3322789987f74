using System.Net;

namespace Welletec.Polynom.Web.Tools;

public static class NetworkExtensions
{
    /// <summary>
    /// An address that means "every interface" (0.0.0.0, ::, * or +) can't be reached by a client: it becomes this
    /// machine's host name. Any other address is returned as it is.
    /// </summary>
    public static string ReplaceAnyIpAddress(this string address)
    {
        return address is "0.0.0.0" or "::" or "[::]" or "*" or "+" ? Dns.GetHostName() : address;
    }
}
