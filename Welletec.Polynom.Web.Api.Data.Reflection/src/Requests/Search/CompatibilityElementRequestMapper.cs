using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;

/// <summary>
/// Mapper for <see cref="ICompatibilityConditionForElement"/>
/// </summary>
public static class CompatibilityElementRequestMapper
{
    /// <summary>
    /// Creates and maps request of compatibility condition to <see cref="CompatibilityConditionForElement"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns>Created object of type <see cref="ICompatibilityConditionForElement"/></returns>
    public static ICompatibilityConditionForElement ToCompatibilityConditionForElement(this ICompatibilityConditionForElementRequest? source)
    {
        // A null request yields null despite the non-nullable return type; callers building lists
        // must allow null entries.
        if (source is null)
            return null!;

        var result = new CompatibilityConditionForElement();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this ICompatibilityConditionForElement dest, ICompatibilityConditionForElementRequest? source)
    {
        // With a null source dest keeps its existing values.
        if (source is null) return;

        dest.Enabled = source.Enabled;
        // Element and LinkDefinitionEnd are rebuilt from their id and type only, so no other
        // request data on them reaches the condition. A null Element or LinkDefinitionEnd throws
        // here.
        dest.Element = new NamedObject { ObjectId = source.Element.ObjectId, TypeId = source.Element.TypeId };
        dest.LinkDefinitionEnd = new LinkDefinitionEnd { ObjectId = source.LinkDefinitionEnd.ObjectId, TypeId = source.LinkDefinitionEnd.TypeId };
        // The list is assigned as is, so the condition and the request share the same instance.
        dest.EnabledComparingConditionDefinitions = source.EnabledComparingConditionDefinitions;
    }
}
