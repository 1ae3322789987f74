/*
 * Converts one column of a table property definition into the client model. Map first applies
 * ContractPropertySourceRefMapper, then copies the uniqueness flag, a reference to the owning
 * table definition and the column's property type. Unlike the definition mappers, the column is
 * not added to the container's Definitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Table;

public static class TablePropertyDefinitionColumnMapper
{
    public static void Map(
        this ITablePropertyDefinitionColumn dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn source, IPropertyValueContainer container)
    {
        if (source is null) { return; }

        ContractPropertySourceRefMapper.Map(dest, source, container);

        dest.IsUniqueInTable = source.IsUniqueInTable;
        // Only a reference to the owning table definition is stored, not a full mapped copy of it.
        dest.TablePropertyDefinition = source.TablePropertyDefinition.ToIdentifiableObject();
        // A direct enum cast, so the result is whichever PropertyType has the same underlying
        // value as the source type.
        dest.Type = (PropertyType)source.PropertySource.Definition.Type;
    }

    public static ITablePropertyDefinitionColumn ToTablePropertyDefinitionColumnRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn source, IPropertyValueContainer container)
    {
        // Unlike the other mappers, a null source yields an empty column instead of null.
        if (source is null) { return new TablePropertyDefinitionColumn(); }

        var destination = new TablePropertyDefinitionColumn();

        Map(destination, source, container);

        return destination;
    }
}
