using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Настройки SSL
/// </summary>
public class SslConfiguration : AccessControlObject, ISslConfiguration
{
    /// <summary>
    /// Путь к сертификату
    /// </summary>
    public string CertificatePath { get; set; } = string.Empty;

    /// <summary>
    /// Пароль сертификата
    /// </summary>
    public string CertificatePassphrase { get; set; } = string.Empty;

    /// <summary>
    /// Имя сервера
    /// </summary>
    public string ServerName { get; set; } = string.Empty;

    /// <summary>
    /// Игнорировать ошибки цепочки сертификатов удалённой стороны
    /// </summary>
    public bool IgnoreRemoteCertificateChainErrors { get; set; }
}
