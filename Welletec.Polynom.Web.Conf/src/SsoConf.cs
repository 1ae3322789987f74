/*
 * Sso section settings, with two derived values excluded from JSON serialization.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Conf.Interfaces;

namespace Welletec.Polynom.Web.Conf;

public class SsoConf : ISsoConf
{
    public bool Available { get; set; }

    public string? PrivateUrl { get; set; }

    public string? Url { get; set; }

    public string? PublicKey { get; set; }

    /// <summary>
    /// Prefers a non-empty PrivateUrl; for example, an empty PrivateUrl with Url set gives Url.
    /// HasUrl looks only at Url.
    /// </summary>
    [JsonIgnore]
    public string? EffectiveUrl => !string.IsNullOrEmpty(PrivateUrl) ? PrivateUrl : Url;

    [JsonIgnore]
    public bool HasUrl => !string.IsNullOrEmpty(Url);
}
