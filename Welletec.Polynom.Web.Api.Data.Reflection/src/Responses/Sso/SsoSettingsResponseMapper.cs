using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Conf.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Responses.Sso;

/// <summary> Мапер моделей ответов SsoSettingsResponse. </summary>
public static class SsoSettingsResponseMapper
{
    /// <summary> Замапить модель SsoSettingsResponse. </summary>
    /// <param name="dest"> Данные, куда будет идти мапинг. </param>
    /// <param name="source"> Данные, откуда будет идти мапинг. </param>
    public static void Map(this ISsoSettingsResponse dest, ISsoConf? source)
    {
        // A null source leaves dest unchanged, which keeps any values it already had.
        if (source == null)
            return;

        dest.Available = source.Available;
        dest.PrivateUrl = source.PrivateUrl;
        dest.Url = source.Url;
    }

    /// <summary> Сделать мапинг из ISsoConf в SsoSettingsResponse. </summary>
    public static ISsoSettingsResponse? ToSsoSettingsResponse(this ISsoConf? source)
    {
        // Unlike the consumer mappers, a null configuration yields a null response instead of an
        // empty model.
        if (source == null)
            return null;

        var model = new SsoSettingsResponse();
        model.Map(source);

        return model;
    }
}
