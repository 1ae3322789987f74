using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;

/// <summary>
/// Mapper for <see cref="IComplexCondition"/>
/// </summary>
public static class ComplexConditionRequestMapper
{
    /// <summary>
    /// Creates and maps request of complex condition to <see cref="ComplexCondition"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns>Created object of type <see cref="ComplexCondition"/></returns>
    public static IComplexCondition ToComplexCondition(this IComplexConditionRequest? source)
    {
        // A null request yields null despite the non-nullable return type.
        if (source is null)
            return null!;

        var result = new ComplexCondition();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IComplexCondition dest, IComplexConditionRequest? source)
    {
        // With a null source dest keeps its existing values.
        if (source is null) return;

        dest.Enabled = source.Enabled;
        dest.IntersectionType = source.IntersectionType;
        // A null list in the request leaves the destination list unchanged, while an empty one
        // replaces it with an empty list.
        if (source.SimpleConditions is not null)
        {
            dest.SimpleConditions = [];
            foreach (var item in source.SimpleConditions)
                dest.SimpleConditions.Add(item.ToSimpleCondition());
        }

        if (source.ComplexConditions is not null)
        {
            dest.ComplexConditions = [];
            // Nested complex conditions map recursively, so depth is bounded only by the request;
            // a cyclic request would recurse without end.
            foreach (var item in source.ComplexConditions)
                dest.ComplexConditions.Add(item.ToComplexCondition());
        }

        if (source.ElementConditions is not null)
        {
            dest.ElementConditions = [];
            foreach (var item in source.ElementConditions)
                dest.ElementConditions.Add(item.ToCompatibilityConditionForElement());
        }

        if (source.PropValueConditions is not null)
        {
            dest.PropValueConditions = [];
            foreach (var item in source.PropValueConditions)
                dest.PropValueConditions.Add(item.ToCompatibilityConditionForPropValue());
        }
    }
}
