using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

/// <summary>
/// Класс-маппер объектов, имеющих атрибуты объекта с идентификатором и правами доступа на запись
/// </summary>
public static class AccessControlObjectMapper
{
    /// <summary>
    /// Преобразует объект к <see cref="IAccessControlObject"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект</param>
    /// <param name="source">Объект из бд</param>
    public static void Map(this IAccessControlObject dest, IApiObject source)
    {
        if (source == null)
        {
            return;
        }

        // Only identity and write access are copied; name and icon stay unset.
        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// Преобразовать к <see cref="IAccessControlObject"/>
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IApiObject"/> из библиотеки</param>
    /// <returns>Объект для передачи, созданный из <see cref="IApiObject"/></returns>
    public static IAccessControlObject? ToAccessControlObjectObject(this IApiObject source)
    {
        if (source == null)
        {
            // A null source gives null.
            return null;
        }

        var resultObject = new AccessControlObject();
        resultObject.Map(source);
        return resultObject;
    }
}
