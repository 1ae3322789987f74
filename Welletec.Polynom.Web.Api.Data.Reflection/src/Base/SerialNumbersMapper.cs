/*
 * Copies the reference, catalog, group and vault numbers of the wrapper serial-number set into the
 * API model. ToSerialNumbers creates a new model and delegates to Map.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class SerialNumbersMapper
{
    public static void Map(this ISerialNumbers dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISerialNumbers source)
    {
        if (source == null)
            return;

        // All four numbers are copied one to one, and a null source leaves dest unchanged.
        dest.ReferenceNumber = source.ReferenceNumber;
        dest.CatalogNumber = source.CatalogNumber;
        dest.GroupNumber = source.GroupNumber;
        dest.VaultNumber = source.VaultNumber;
    }

    public static ISerialNumbers ToSerialNumbers(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISerialNumbers source)
    {
        // A null source gives an empty SerialNumbers rather than null, so the result can be used
        // without a check.
        if (source == null)
            return new SerialNumbers();

        var result = new SerialNumbers();
        Map(result, source);
        return result;
    }
}
