using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  ///   Представляет настройки Single Sign On.
  /// </summary>
  public class SsoSettingsResponse : ISsoSettingsResponse
  {

    /// <summary>
    /// Возвращает или задает, доступен ли сервер для аутентификации.
    /// </summary>
    public bool Available { get; set; }

    /// <summary>
    /// Возвращает или задает URL частного сервера аутентификации.
    /// </summary>
    public string PrivateUrl { get; set; } = string.Empty;

    /// <summary>
    /// Возвращает или задает URL сервера аутентификации.
    /// </summary>
    public string Url { get; set; } = string.Empty;
  }
}
