using System.Security.Authentication;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Интерфейс системы почтовых уведомлений.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IMailNotificationSystem : IApiObject
{
    #region Свойства

    /// <summary>
    /// Хост.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string Host { get; set; }

    /// <summary>
    /// Порт.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    int Port { get; set; }

    /// <summary>
    /// Механизм аутентификации.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    MailAuthenticationMechanism AuthenticationMechanism { get; set; }

    /// <summary>
    /// Имя пользователя для аутентификации.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string Login { get; set; }

    /// <summary>
    /// Пароль для аутентификации.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string Password { get; set; }

    /// <summary>
    /// Безопасные сокеты.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    MailSecureSocketOptions SecureSocketOptions { get; set; }

    /// <summary>
    /// E-Mail отправителя.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    string From { get; set; }

    /// <summary>
    /// Кодировка тела письма.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    MailBodyEncoding BodyEncoding { get; set; }
    
    /// <summary>
    /// Протоколы SSL.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    SslProtocols SslProtocols { get; set; }
    
    /// <summary>
    /// Обертка позднего связывания.
    /// </summary>
    Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IMailNotificationSystem WrapperMailNotificationSystem { get; }

    #endregion
    
    #region Методы

    /// <summary>
    /// Протестировать соединение.
    /// </summary>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    void TestConnection();

    #endregion
}
