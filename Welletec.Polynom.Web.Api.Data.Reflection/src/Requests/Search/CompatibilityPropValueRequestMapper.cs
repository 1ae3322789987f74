using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Requests.Search;

/// <summary>
/// Mapper for <see cref="ICompatibilityConditionForPropValue"/>
/// </summary>
public static class CompatibilityPropValueRequestMapper
{
    /// <summary>
    /// Creates and maps request of compatibility condition to <see cref="CompatibilityConditionForPropValue"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns>Created object of type <see cref="CompatibilityConditionForPropValue"/></returns>
    public static ICompatibilityConditionForPropValue ToCompatibilityConditionForPropValue(this ICompatibilityConditionForPropValueRequest? source)
    {
        // A null request yields null despite the non-nullable return type.
        if (source is null)
            return null!;

        var result = new CompatibilityConditionForPropValue();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this ICompatibilityConditionForPropValue dest, ICompatibilityConditionForPropValueRequest? source)
    {
        // With a null source dest keeps its existing values.
        if (source is null) return;

        dest.Enabled = source.Enabled;
        // A null LinkDefinitionEnd or ComparingConditions on the request throws here.
        dest.LinkDefinitionEnd = new LinkDefinitionEnd { ObjectId = source.LinkDefinitionEnd.ObjectId, TypeId = source.LinkDefinitionEnd.TypeId };
        // Conditions are appended, so dest.ComparingConditions must already exist, and mapping
        // twice into one destination duplicates them.
        foreach (var comparingCondition in source.ComparingConditions)
        {
            // Only id and type of the condition definition are copied; the property value is
            // passed through by reference.
            var comparingConditionForPropValue = new ComparingConditionForPropValue()
            {
                IsEnabled = comparingCondition.IsEnabled,
                PropertyValue = comparingCondition.PropertyValue,
                ComparingConditionDefinition = new ComparingConditionDefinition
                {
                    ObjectId = comparingCondition.ComparingConditionDefinition.ObjectId,
                    TypeId = comparingCondition.ComparingConditionDefinition.TypeId
                }
            };
            dest.ComparingConditions.Add(comparingConditionForPropValue);
        }
    }
}
