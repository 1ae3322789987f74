/*
 * Converts a wrapper element-factory table into the API table model in three passes. First the
 * base mappers set identity, name, id and absolute code. Next each non-null row is mapped through
 * ElementFactoryTableRowMapper using the shared container. Last, every core contract property
 * source becomes a lightweight CoreProperty entry. The container is only used by the row pass.
 */
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class ElementFactoryTableMapper
{
    public static void Map(this IElementFactoryTable dest,Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTable source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return;

        // Each base mapper writes its own separate fields, so their order does not change the
        // result.
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);

        var corePropertyIds = source.CoreContractPropertySources.Select(p => p.ObjectId).ToHashSet();

        // Rows keep the source order. Null rows are dropped, so row positions can shift relative
        // to the source list.
        foreach (var elementFactoryTableRow in source.ElementFactoryTableRows)
        {
            if (elementFactoryTableRow == null)
                continue;

            dest.Rows.Add(elementFactoryTableRow.ToElementFactoryTableRow(container));
        }

        // Each core property is copied into a new CoreProperty holding only its code, id, type and
        // display name. The full source object is not kept.
        foreach (var coreProperty in source.CoreContractPropertySources)
        {
            var newCoreProperty = new CoreProperty
            {
                AbsoluteCode = coreProperty.AbsoluteCode,
                ObjectId = coreProperty.ObjectId,
                TypeId = (IdentifiableObjectType)coreProperty.ObjectType,
                Name = coreProperty.DisplayName
            };

            dest.CoreContractPropertySources.Add(newCoreProperty);
        }
    }

    public static IElementFactoryTable? ToElementFactoryTable(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTable source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return null;

        var result = new ElementFactoryTable();
        Map(result, source, container);
        return result;
    }
}
