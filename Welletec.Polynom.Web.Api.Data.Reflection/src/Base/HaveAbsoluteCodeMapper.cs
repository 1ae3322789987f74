using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

/// <summary>
/// Маппер класса <see cref="IAbsoluteCodeableApiObject"/>.
/// </summary>
public static class HaveAbsoluteCodeMapper
{
    /// <summary>
    /// Преобразовать к <see cref="IHaveAbsoluteCode"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this IHaveAbsoluteCode dest, IAbsoluteCodeableApiObject? source)
    {
        if (source == null)
        {
            return;
        }

        // A null source leaves the existing code unchanged.
        dest.AbsoluteCode = source.AbsoluteCode;
    }

    /// <summary>
    /// Преобразовать к <see cref="IHaveAbsoluteCode"/>.
    /// </summary>
    /// <param name="source">Преобразуемый объект <see cref="IAbsoluteCodeableApiObject"/>.</param>
    /// <returns>Интерфейс <see cref="IHaveAbsoluteCode"/>, созданный по объекту <see cref="IAbsoluteCodeableApiObject"/>.</returns>
    public static IHaveAbsoluteCode? ToHaveAbsoluteCode(this IAbsoluteCodeableApiObject? source)
    {
        if (source == null)
        {
            // A null source gives null rather than an empty object.
            return null;
        }

        var resultObject = new HaveAbsoluteCode();
        resultObject.Map(source);
        return resultObject;
    }
}
