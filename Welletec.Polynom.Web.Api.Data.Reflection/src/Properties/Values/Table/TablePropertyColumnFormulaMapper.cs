/*
 * Builds a client table-column formula from a table property definition column. The identity and
 * write-access fields come from the column itself. The owning table property definition is kept as
 * an identity reference. The formula is the one the column resolves for the given appointer, also
 * kept only as an identity reference.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values.Table;

public static class TablePropertyColumnFormulaMapper
{
    public static void Map(this ITablePropertyColumnFormula dest, ITablePropertyDefinitionColumn source, IFormulaAppointer appointer)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        dest.PropertyDefinition = source.TablePropertyDefinition.ToIdentifiableObject();
        // The result depends on the appointer passed in, and only the identity of the resolved
        // formula is stored, not its content.
        dest.Formula = source.GetAppointedFormula(appointer).ToIdentifiableObject();
    }

    /// <summary>
    /// A null column returns an empty TablePropertyColumnFormula rather than null, because Map
    /// returns early.
    /// </summary>
    public static ITablePropertyColumnFormula ToTablePropertyColumnFormula(this ITablePropertyDefinitionColumn source, IFormulaAppointer appointer)
    {
        var target = new TablePropertyColumnFormula();
        target.Map(source, appointer);

        return target;
    }
}
