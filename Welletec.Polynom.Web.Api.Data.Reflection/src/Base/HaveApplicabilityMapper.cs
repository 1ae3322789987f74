/*
 * Works out an object's applicability, either directly or by following its references. Both Map
 * overloads store the value that GetApplicability resolves.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveApplicabilityMapper
{
    /// <summary>
    /// Chosen when the source is statically an IApplicableApiObject. A null source leaves dest
    /// unchanged.
    /// </summary>
    public static void Map(this IHaveApplicability dest, IApplicableApiObject? source)
    {
        if (source == null)
            return;

        dest.Applicability = GetApplicability(source);
    }

    /// <summary>
    /// Has no null check. A null source falls through every type test in GetApplicability and sets
    /// Sometimes.
    /// </summary>
    public static void Map(this IHaveApplicability dest, IApiObject source)
    {
        dest.Applicability = GetApplicability(source);
    }

    /// <summary>
    /// Checks are made in order: the applicability is read directly if the object has one.
    /// Otherwise a multi-cataloged item defers to its group property owner, and a tree node defers
    /// to its node object.
    /// </summary>
    public static Applicability GetApplicability(this IApiObject source)
    {
        if(source is IApplicableApiObject applicableApiObject)
            return (Applicability)applicableApiObject.Applicability;

        if (source is IMultiCatalogedItem multiCatalogedItem)
            return GetApplicability(multiCatalogedItem.GroupPropertyOwner);

        // Recurses on the node object. A tree node whose node object itself lacks applicability
        // ends in the default.
        if(source is ITreeNode treeNode)
            return GetApplicability(treeNode.NodeObject!);

        // Any other object type, and null, resolves to Sometimes.
        return Applicability.Sometimes;
    }
}
