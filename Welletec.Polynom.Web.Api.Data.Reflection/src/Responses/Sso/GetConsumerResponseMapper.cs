using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Tools.Config;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using IRabbitMqConfiguration = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRabbitMqConfiguration;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Responses.Sso;

/// <summary> Мапер моделей ответов GetConsumerResponse. </summary>
public static class GetConsumerResponseMapper
{
    /// <summary> Замапить модель GetConsumerResponse. </summary>
    /// <param name="dest"> Данные, куда будет идти мапинг. </param>
    /// <param name="source"> Данные, откуда будет идти мапинг. </param>
    /// <param name="configuration">Настройки подключения к брокеру.</param>
    public static void Map(this IGetConsumerResponse dest, IServiceConfiguration? source, IRabbitMqConfiguration configuration)
    {
        // A null source leaves dest untouched, so ServerName and UseServerForConsume keep whatever
        // values they already had.
        if (source is null)
            return;

        var queueName = configuration.QueueName;

        dest.ServerName = source.DisplayName;
        // The server counts as a consumer only if its list of external authorization queues holds
        // exactly the configured queue name, compared case-sensitively.
        dest.UseServerForConsume = source.ExternalAuthorizationQueues.Any(c => c == queueName);
    }

    /// <summary> Сделать мапинг из IServiceConfiguration в GetConsumerResponse. </summary>
    public static IGetConsumerResponse ToGetConsumerResponse(this IServiceConfiguration source, IRabbitMqConfiguration configuration)
    {
        // The model is created even when Map returns early, so callers always get a non-null
        // response.
        var model = new GetConsumerResponse();
        model.Map(source, configuration);

        return model;
    }
}
