using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

/// <summary>
/// Маппер класса <see cref="ICanBeSystemObject"/>.
/// </summary>
public static class CanBeSystemObjectMapper
{
    /// <summary>
    /// Преобразовать к <see cref="ICanBeSystemObject"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this ICanBeSystemObject dest, IApiObject? source)
    {
        if (source == null)
        {
            return;
        }

        // A null source leaves IsSystemObject at its current value.
        dest.IsSystemObject = source.IsSystemObject();
    }

    /// <summary>
    /// Проверяет, является ли объект системным.
    /// </summary>
    /// <param name="source">Объект <see cref="IApiObject"/>.</param>
    public static bool IsSystemObject(this IApiObject source)
    {
        // Only the System storage type counts; any other value returns false. Throws for a null
        // source.
        return source.StorageType == ObjectStorageType.System;
    }
}
