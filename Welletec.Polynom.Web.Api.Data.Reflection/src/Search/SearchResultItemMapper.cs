/*
 * Builds the SearchResultItem shown for each kind of search hit. Groups, elements, documents and
 * viewpoints go through the classifiable-object mapper, and linkables through a Map extension.
 * Link instances are named after their source link end and get an icon chosen from the link's
 * multiplicities. Table property rows reuse their owner's mapping with a row label appended.
 * MapIconAndApplicability sets the icon code and, when the source supports it, the applicability.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Localization.Resources;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ILinkInstance = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using ITablePropertyRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyRow;
using IViewpoint = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint;
using LinkEndMultiplicity = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;

public static class SearchResultItemMapper
{
    public static ISearchResultItem ToSearchResultItem(this IGroup source)
    {
        var dest = new SearchResultItem();

        ClassifiableObjectMapper.Map(dest, source);

        return dest;
    }

    public static ISearchResultItem ToSearchResultItem(this IElement source)
    {
        var dest = new SearchResultItem();

        ClassifiableObjectMapper.Map(dest, source);

        return dest;
    }

    public static ISearchResultItem ToSearchResultItem(this IDocument source)
    {
        var dest = new SearchResultItem();

        ClassifiableObjectMapper.Map(dest, source);

        return dest;
    }

    public static ISearchResultItem ToSearchResultItem(this IViewpoint source)
    {
        var dest = new SearchResultItem();

        ClassifiableObjectMapper.Map(dest, source);

        return dest;
    }

    public static ISearchResultItem ToSearchResultItem(this ILinkable source)
    {
        var dest = new SearchResultItem();

        dest.Map(source);

        return dest;
    }

    public static ISearchResultItem ToSearchResultItem(this ILinkInstance? source)
    {
        // InnerObjects starts as an empty list, so even the item returned for a null link instance
        // has a non-null collection.
        var dest = new SearchResultItem
        {
            InnerObjects = []
        };

        if (source == null)
        {
            return dest;
        }

        IdentifiableObjectMapper.Map(dest, source);

        // The displayed name is the full name of the source link's definition end, not a name of
        // the instance itself.
        dest.Name = source.SourceLink.LinkDefinitionEnd.FullName;

        dest.IconCode = (int)GetIconForLink(source.SourceLink.LinkDefinitionEnd);
        dest.Applicability = Applicability.Update;
        return dest;
    }

    /// <summary>
    /// An end counts as one when it is One or OneOrMany. If either end is ZeroOnly there is no
    /// icon. Example: thisEnd One with otherEnd of any other non-ZeroOnly multiplicity gives
    /// SearchManyToOne, and the reverse gives SearchOneToMany.
    /// </summary>
    public static IconCodes GetIconForLink(ILinkDefinitionEnd thisEnd)
    {
        var otherEnd = thisEnd.OtherEnd;
        // ZeroOnly is checked first because MultiplicityIsOne would otherwise treat it as many.
        if ((thisEnd.Multiplicity == LinkEndMultiplicity.ZeroOnly) ||
            (otherEnd.Multiplicity == LinkEndMultiplicity.ZeroOnly))
        {
            return IconCodes.None;
        }

        if (MultiplicityIsOne(thisEnd))
        {
            return MultiplicityIsOne(otherEnd) ? IconCodes.SearchOneToOne : IconCodes.SearchManyToOne;
        }

        return MultiplicityIsOne(otherEnd) ? IconCodes.SearchOneToMany : IconCodes.SearchManyToMany;
    }

    /// <summary>
    /// OneOrMany counts as one here, so only the lower bound of an end decides the icon.
    /// </summary>
    private static bool MultiplicityIsOne(ILinkDefinitionEnd linkDefinitionEnd)
    {
        return linkDefinitionEnd.Multiplicity is
            LinkEndMultiplicity.One or
            LinkEndMultiplicity.OneOrMany;
    }

    public static ISearchResultItem ToSearchResultItem(this ITablePropertyRow source)
    {
        var dest = new SearchResultItem();

        // A null row yields an empty item rather than an exception.
        if (source == null!)
        {
            return dest;
        }

        // The item is mapped from the row's owner, so its identity is the owner's, and the row is
        // told apart only by its name.
        dest.Map(source.Owner);

        // Position is zero-based, so the label shows it plus one. A row at Position 0 of a table
        // property named Parts on an owner named Pump reads "Pump - Parts - 1" followed by the
        // localized row word.
        dest.Name = $"{dest.Name} - {source.OwningValue.Definition.Name} - {source.Position + 1} {UiStrings.ClientRow}";

        return dest;
    }

    public static void MapIconAndApplicability(this ISearchResultItem dest, IPropertyOwner source)
    {
        dest.IconCode = source.GetIconCode();

        // Applicability is set only when the owner implements IApplicableApiObject; otherwise dest
        // keeps whatever value it already had.
        if (source is IApplicableApiObject applicableApiObject)
        {
            dest.Applicability = applicableApiObject.GetApplicability();
        }
    }
}
