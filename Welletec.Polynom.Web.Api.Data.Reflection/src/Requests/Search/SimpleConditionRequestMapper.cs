using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;

/// <summary>
/// Mapper for <see cref="ISimpleCondition"/>
/// </summary>
public static class SimpleConditionRequestMapper
{
    /// <summary>
    /// Creates and maps request of simple condition to <see cref="SimpleCondition"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns>Created object of type <see cref="SimpleCondition"/></returns>
    public static ISimpleCondition ToSimpleCondition(this ISimpleConditionRequest? source)
    {
        // A null request yields null despite the non-nullable return type.
        if (source is null)
            return null!;

        var result = new SimpleCondition();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this ISimpleCondition dest, ISimpleConditionRequest? source)
    {
        // With a null source dest keeps its existing values.
        if (source is null) return;

        dest.Enabled = source.Enabled;
        // Definition, Options and Value are assigned as is, so reference types stay shared with
        // the request.
        dest.Definition = source.Definition;
        dest.SearchConditionTargetQualifier = source.SearchConditionTargetQualifier;
        dest.Operation = source.Operation;
        dest.Options = source.Options;
        dest.Value = source.Value;
    }
}
