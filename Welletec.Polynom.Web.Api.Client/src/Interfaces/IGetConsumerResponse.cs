using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Ответ на запрос сведений о потребителе очереди внешней авторизации
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetConsumerResponse))]
public interface IGetConsumerResponse
{
    /// <summary>
    /// Имя сервера
    /// </summary>
    string ServerName { get; set; }

    /// <summary>
    /// Используется ли сервер для получения сообщений очереди
    /// </summary>
    bool UseServerForConsume { get; set; }
}
