using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Ответ на запрос сведений о потребителе очереди внешней авторизации
/// </summary>
public class GetConsumerResponse : IGetConsumerResponse
{
    /// <summary>
    /// Имя сервера
    /// </summary>
    public string ServerName { get; set; } = string.Empty;

    /// <summary>
    /// Используется ли сервер для получения сообщений очереди
    /// </summary>
    public bool UseServerForConsume { get; set; }
}
