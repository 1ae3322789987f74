using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Настройки SSL
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SslConfiguration))]
public interface ISslConfiguration : IAccessControlObject
{
    /// <summary>
    /// Путь к сертификату
    /// </summary>
    string CertificatePath { get; set; }

    /// <summary>
    /// Пароль сертификата
    /// </summary>
    string CertificatePassphrase { get; set; }

    /// <summary>
    /// Имя сервера
    /// </summary>
    string ServerName { get; set; }

    /// <summary>
    /// Игнорировать ошибки цепочки сертификатов удалённой стороны
    /// </summary>
    bool IgnoreRemoteCertificateChainErrors { get; set; }
}
