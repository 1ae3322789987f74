/*
 * Builds a table property definition inside a shared property value container. Map fills the
 * reference and contract members and appends one converted column for each wrapper column, passing
 * the same container along. ToTablePropertyDefinitionRef creates the model, maps it fully and only
 * then registers it in the container's Definitions.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Table;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Table;

public static class TablePropertyDefinitionMapper
{
    public static void Map(
        this ITablePropertyDefinition dest,
        PolynomApi.ITablePropertyDefinition source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return;

        PropertyDefinitionRefMapper.Map(dest, source, container);
        ContractRefMapper.Map(dest, source, container);

        // Columns are appended to dest.Columns, not replaced, so calling Map twice on the same
        // dest adds each column twice. Columns keep source order, and each column conversion
        // receives the same container.
        foreach (var column in source.Columns)
            dest.Columns.Add(column.ToTablePropertyDefinitionColumnRef(container));
    }

    public static ITablePropertyDefinition? ToTablePropertyDefinitionRef(
        this PolynomApi.ITablePropertyDefinition? source,
        IPropertyValueContainer container)
    {
        // For a null source nothing is created and nothing is added to the container.
        if (source is null)
            return null;

        var result = new TablePropertyDefinition();
        result.Map(source, container);
        // Registration happens after Map, so the container only ever receives a fully filled
        // definition. Each call adds a new entry, so converting the same source twice registers
        // two separate definitions. A null container throws NullReferenceException here.
        container.Definitions.Add(result);
        return result;
    }
}
