using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
/// Преобразователь классифицируемого объекта.
/// </summary>
public static class ClassifiableObjectMapper
{
    /// <summary>
    /// Преобразовать данные <paramref name="source"/> в классифицируемый объект <paramref name="dest"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый классифицируемый объект.</param>
    /// <param name="source">Источник получения данных.</param>
    public static void Map(this IClassifiableObject dest, IApiObject source)
    {
        // A null source leaves dest untouched, so the conversion functions still return an empty
        // model.
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // Name and icon are optional: they are copied only when the source type supports them,
        // otherwise dest keeps its defaults.
        if (source is IAbleToHaveName source1)
        {
            HaveNameMapper.Map(dest, source1);
        }

        if (source is IAbleToHaveIcon source2)
        {
            // The explicit cast picks the plugin-contract IHaveIcon; it throws if dest does not
            // implement that interface.
            HaveIconMapper.Map((Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base.IHaveIcon)dest, source2);
        }
    }

    /// <summary>
    /// Преобразовать данные в классифицируемый объект.
    /// </summary>
    /// <param name="source">Источник получения данных.</param>
    /// <returns>Классифицируемый объект.</returns>
    public static IClassifiableObject ToClassifiableObject(this IApiObject source)
    {
        // A null source gives an empty object rather than null, so callers such as the
        // owned-document mapper need no null check.
        if (source == null)
        {
            return new ClassifiableObject();
        }

        var target = new ClassifiableObject();
        target.Map(source);

        return target;
    }
}
