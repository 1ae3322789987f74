using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

/// <summary>
///  Преобразователь ассортимента изделия/документа.
/// </summary>
public static class AssortmentMapper
{
    /// <summary>
    /// Преобразовать данные в ассортимент изделия/документа <paramref name="dest"/>.
    /// </summary>
    /// <param name="dest">Преобразуемый ассортимент изделия/документа.</param>
    /// <param name="source">Источник получения данных.</param>
    public static void Map(this IAssortmentInstance dest, IElement source)
    {
        // A null source leaves dest unchanged, so ToAssortment(null) yields an empty
        // AssortmentInstance.
        if (source == null)
        {
            return;
        }

        // The third argument is passed as true here; write access is mapped separately on the next
        // line.
        ElementMapper.Map(dest, source, true);
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// Преобразовать данные в ассортимент изделия/документа.
    /// </summary>
    /// <param name="source">Источник получения данных.</param>
    /// <returns>Ассортимент изделия/документа.</returns>
    public static IAssortmentInstance ToAssortment(this IElement source)
    {
        // The result is never null, even when source is null.
        var target = new AssortmentInstance();
        target.Map(source);

        return target;
    }
}
