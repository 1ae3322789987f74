/*
 * Converts a wrapper link definition into the client model, including both of its ends and an
 * overall multiplicity derived from them. Map runs the base mappers and converts Source and
 * Destination through LinkDefinitionEndMapper. It then classifies the pair of end multiplicities
 * with the private predicates, which are tried in order and together cover every combination.
 * ToLinkDefinition applies Map to a new LinkDefinition.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkDefinitionMapper
{
    /// <summary>
    /// True when both ends are single-valued, for example source OneOrZero and destination One.
    /// </summary>
    private static bool GetIsOneToOne(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition apiLinkDef)
    {
        bool isSourceMultiplicityOne = IsLinkEndMultiplicityOne(apiLinkDef.Source.Multiplicity);
        bool isDestinationMultiplicityOne = IsLinkEndMultiplicityOne(apiLinkDef.Destination.Multiplicity);
        return isSourceMultiplicityOne && isDestinationMultiplicityOne;
    }

    /// <summary>
    /// True when the source end is single-valued and the destination end is not, for example source
    /// One with any destination other than One or OneOrZero.
    /// </summary>
    private static bool GetIsOneToMany(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition apiLinkDef)
    {
        bool isSourceMultiplicityOne = IsLinkEndMultiplicityOne(apiLinkDef.Source.Multiplicity);
        bool isDestinationMultiplicityMany = !IsLinkEndMultiplicityOne(apiLinkDef.Destination.Multiplicity);
        return isSourceMultiplicityOne && isDestinationMultiplicityMany;
    }

    /// <summary>
    /// Mirror of GetIsOneToMany: the source end is many and the destination end is single.
    /// </summary>
    private static bool GetIsManyToOne(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition apiLinkDef)
    {
        bool isSourceMultiplicityMany = !IsLinkEndMultiplicityOne(apiLinkDef.Source.Multiplicity);
        bool isDestinationMultiplicityOne = IsLinkEndMultiplicityOne(apiLinkDef.Destination.Multiplicity);
        return isSourceMultiplicityMany && isDestinationMultiplicityOne;
    }

    /// <summary>
    /// Both ends fail the single-valued test; Map does not call this and lets its final else branch
    /// stand for this case.
    /// </summary>
    private static bool GetIsManyToMany(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition apiLinkDef)
    {
        bool isSourceMultiplicityMany = !IsLinkEndMultiplicityOne(apiLinkDef.Source.Multiplicity);
        bool isDestinationMultiplicityMany = !IsLinkEndMultiplicityOne(apiLinkDef.Destination.Multiplicity);
        return isSourceMultiplicityMany && isDestinationMultiplicityMany;
    }

    /// <summary>
    /// Treats OneOrZero the same as One, so an optional single end still counts as "one"; every
    /// other member counts as many.
    /// </summary>
    private static bool IsLinkEndMultiplicityOne(Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity multiplicity)
    {
        return multiplicity == Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity.One || multiplicity == Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity.OneOrZero;
    }

    public static void Map(this ILinkDefinition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition? source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveDescriptionMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);

        dest.Destination = source.Destination.ToLinkDefinitionEnd();
        // Converted by enum member name, so a direction name missing from the client enum makes
        // Enum.Parse throw.
        dest.Direction = Enum.Parse<LinkDefinitionDirection>(source.Direction.ToString());
        dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
        dest.Source = source.Source.ToLinkDefinitionEnd();
        dest.UseForFiltering = source.UseForFiltering;

        // Each end is either one or many, so exactly one of the four cases holds, and after three
        // failed tests only many-to-many remains. Example: source One with a many destination
        // fails the first test and matches OneToMany.
        if (GetIsOneToOne(source))
        {
            dest.Multiplicity = LinkDefinitionMultiplicity.OneToOne;
        }
        else if (GetIsOneToMany(source))
        {
            dest.Multiplicity = LinkDefinitionMultiplicity.OneToMany;
        }
        else if (GetIsManyToOne(source))
        {
            dest.Multiplicity = LinkDefinitionMultiplicity.ManyToOne;
        }
        else
        {
            dest.Multiplicity = LinkDefinitionMultiplicity.ManyToMany;
        }
    }

    public static ILinkDefinition ToLinkDefinition(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition source)
    {
        ILinkDefinition destination = new LinkDefinition();
        destination.Map(source);
        return destination;
    }
}
