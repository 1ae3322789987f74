/*
 * Server section; EnsureServerIdentifier generates and persists Identifier when it is blank.
 */
namespace Welletec.Polynom.Web.Conf;

public class ServerConf
{
    public string Identifier { get; set; } = string.Empty;
}
