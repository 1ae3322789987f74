/*
 * Contract for SSO availability and its two URLs.
 */
namespace Welletec.Polynom.Web.Conf.Interfaces;

public interface ISsoConf
{
    bool Available { get; set; }
    string? PrivateUrl { get; set; }
    string? Url { get; set; }
}
