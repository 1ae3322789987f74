using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Маппер класса <see cref="IReferenceEntry"/>.
/// </summary>
public static class ReferenceEntryMapper
{
    /// <summary>
    /// Преобразовать объект к <see cref="IClassifiableObject"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый объект.</param>
    /// <param name="source">Объект из бд.</param>
    public static void Map(this IClassifiableObject dest, IReferenceEntry source)
    {
        // A null source leaves the destination unchanged instead of throwing.
        if (source == null)
        {
            return;
        }

        ClassifiableObjectMapper.Map(dest, source);
        // The path is taken after the base mapping, and PathMapper chooses the branch by the
        // runtime type of the entry.
        dest.Path = PathMapper.GetPath(source);
    }

    /// <summary>
    /// Создает объект на основе типа интерфейса.
    /// </summary>
    /// <param name="source">Объект из бд.</param>
    /// <returns>Объект, созданный по интерфейсу.</returns>
    public static IClassifiableObject ToClassifiableObject(this IReferenceEntry source)
    {
        if (source == null)
        {
            // Callers always get a non-null object; for a null source it is simply left empty.
            return new ClassifiableObject();
        }

        var resultObject = new ClassifiableObject();
        resultObject.Map(source);
        return resultObject;
    }
}
