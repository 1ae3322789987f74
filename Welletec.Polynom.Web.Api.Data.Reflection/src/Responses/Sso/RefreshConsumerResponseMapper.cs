using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Tools.Config;
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using IRabbitMqConfiguration = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRabbitMqConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Responses.Sso;
/// <summary> Мапер моделей ответов RefreshConsumerResponse. </summary>
public static class RefreshConsumerResponseMapper
{
    /// <summary> Замапить модель RefreshConsumerResponse. </summary>
    /// <param name="dest"> Данные, куда будет идти мапинг. </param>
    /// <param name="source"> Данные, откуда будет идти мапинг. </param>
    /// <param name="configuration">Настройки подключения к брокеру.</param>
    public static void Map(this IRefreshConsumerResponse dest, IServiceConfiguration? source, IRabbitMqConfiguration configuration)
    {
        // A null source leaves dest untouched, so ServerName and UseServerForConsume keep whatever
        // values they already had.
        if (source is null)
            return;
        
        var queueName = configuration.QueueName;
        
        dest.ServerName = source.DisplayName;
        // The server counts as a consumer only when one of its external authorization queues
        // equals the configured queue name exactly; an empty queue list gives false.
        dest.UseServerForConsume = source.ExternalAuthorizationQueues.Any(c => c == queueName);
    }
    
    /// <summary> Сделать мапинг из IServiceConfiguration в RefreshConsumerResponse. </summary>
    public static IRefreshConsumerResponse ToRefreshConsumerResponse(this IServiceConfiguration source, IRabbitMqConfiguration configuration)
    {
        // The response is always returned non-null, even when Map leaves it empty.
        var model = new RefreshConsumerResponse();
        model.Map(source, configuration);

        return model;
    }
}
