/*
 * Converts, looks up and merges element-factory data from the MDM wrapper for the API layer. A
 * property value is rendered as display text; a factory's tables are read as dictionaries of row
 * owners to qualifier values; selected (table code, row code) pairs are resolved to wrapper rows;
 * and filter requests against cached table indexes are narrowed to exactly one row per table,
 * producing the selected-row list that GetRow accepts. Containers are merged by copying every
 * typed value and definition, measure units and entities, and contracts whose identifier is not
 * yet present. The only shared state is the two code constants; a lookup by absolute code that
 * finds nothing throws DataNotFoundException.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Log;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using IElementFactory = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory;
using IElementFactoryTableRow = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow;
using IPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;
using IStringPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyValue;
using PropertyType = Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyType;
using DoublePropertyMode = Welletec.Polynom.Wrapper.FullMdm.Enums.DoublePropertyMode;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification.AllPartSizes;

public static class ElementFactoryHelper
{
    /// <summary>
    /// Dynamic value dimension;
    /// </summary>
    private const string DynamicValueDimension
        = "c:@PartLib::c:@DynamicValueElementFactoryTableRow::pd:@DynamicValueDimensionTypeProp";

    /// <summary>
    /// Dynamic value designation;
    /// </summary>
    private const string DynamicValueDesignation
        = "c:@PartLib::c:@DynamicValueElementFactoryTableRow::pd:@DynamicValueDesignationK3dProp";

    /// <summary>
    /// Starts from the object's own ToString text and replaces it with a typed rendering for scalar
    /// and enum-valued types. A null result falls back to UiStrings.NotValue. Any exception during
    /// the typed rendering is logged and swallowed, leaving the ToString text as the result.
    /// </summary>
    public static string ValueToString(this IPropertyValueData apiValueData)
    {
        if (apiValueData == null)
        {
            // Checked before ToString is called on the value, so a null argument yields the
            // placeholder instead of a NullReferenceException.
            return UiStrings.NotValue;
        }

        var invariantCulture = CultureInfo.InvariantCulture;
        // Default result, kept for the types listed below without a rendering, for unlisted Double
        // modes and for any case that throws.
        var value = apiValueData.ToString();

        try
        {
            switch (apiValueData.Type)
            {
                case PropertyType.Double:
                    // Direct cast, unlike the as-casts in the other cases: an object of another
                    // type throws InvalidCastException, which the catch logs, and the ToString
                    // text is returned.
                    var dblValue = (IDoublePropertyValueData)apiValueData;

                    // Invariant culture keeps '.' as the decimal separator whatever the server
                    // culture. Examples: Simple 2.5 gives "2.5"; Range 1.5 to 3 gives "1.5 - 3";
                    // Tolerance 10 with upper 0.1 and lower -0.2 gives "10(0.1; -0.2)";
                    // NumberInRange 5 within 1 and 10 gives "5[1; 10]".
                    value = dblValue.Mode switch
                    {
                        DoublePropertyMode.Simple => dblValue.Value.ToString(invariantCulture),
                        DoublePropertyMode.Range => dblValue.MinValue.ToString(invariantCulture) 
                                                    + " - " + dblValue.MaxValue.ToString(invariantCulture),
                        DoublePropertyMode.Tolerance =>
                            dblValue.Value.ToString(invariantCulture) + "("
                            + dblValue.UpperTolerance.ToString(invariantCulture) + "; "
                            + dblValue.LowerTolerance.ToString(invariantCulture) + ")",
                        DoublePropertyMode.NumberInRange => 
                            dblValue.Value.ToString(invariantCulture) + "[" 
                            + dblValue.MinValue.ToString(invariantCulture) + "; "
                            + dblValue.MaxValue.ToString(invariantCulture) + "]",
                        _ => value
                    };
                    break;

                case PropertyType.String:
                    // On a type mismatch the as-cast yields null, so the result becomes
                    // UiStrings.NotValue at the return rather than the ToString text; the later
                    // cases behave the same way.
                    value = (apiValueData as IStringPropertyValueData)?.Value;
                    break;

                case PropertyType.Boolean:
                    // bool.ToString gives "True" or "False"; lowering makes it "true" or "false".
                    value = (apiValueData as IBooleanPropertyValueData)?.Value.ToString().ToLower();
                    break;

                case PropertyType.DateTime:
                    // Year-first pattern with 24-hour time. No format provider is passed, so the
                    // current culture applies, unlike the Double case.
                    value = (apiValueData as IDateTimePropertyValueData)?.Value.ToString("yyyy.MM.dd HH:mm:ss");
                    break;

                case PropertyType.Enum:
                    value = (apiValueData as IEnumPropertyValueData)?.Value;
                    break;

                case PropertyType.Integer:
                    // Parameterless ToString, so the current culture applies here and in the Guid
                    // case.
                    value = (apiValueData as IIntegerPropertyValueData)?.Value.ToString();
                    break;

                case PropertyType.Guid:
                    value = (apiValueData as IGuidPropertyValueData)?.Value.ToString();
                    break;

                case PropertyType.EnumBool:
                    // The outer Value is the enum item and the inner Value its payload; if the
                    // cast fails, the null-conditional skips the whole chain.
                    value = (apiValueData as IEnumBoolPropertyValueData)?.Value.Value.ToString().ToLower();
                    break;

                case PropertyType.EnumDouble:
                    // Uses the invariant culture, matching the Double case.
                    value = (apiValueData as IEnumDoublePropertyValueData)?.Value.Value.ToString(invariantCulture);
                    break;

                case PropertyType.EnumInt:
                    value = (apiValueData as IEnumIntPropertyValueData)?.Value.Value.ToString();
                    break;

                case PropertyType.EnumString:
                    value = (apiValueData as IEnumStringPropertyValueData)?.Value.Value;
                    break;

                // No text rendering for these types, so the result stays the ToString text taken
                // above.
                case PropertyType.Null:
                case PropertyType.Binary:
                case PropertyType.Color:
                case PropertyType.Image:
                case PropertyType.Optic:
                case PropertyType.Rtf:
                case PropertyType.Set:
                case PropertyType.Table:
                    break;

                default:
                    // Thrown inside the try, so the catch below logs it and the caller still
                    // receives the ToString text instead of an exception.
                    throw new ArgumentOutOfRangeException();
            }
        }
        catch (Exception ex)
        {
            // The type is logged first, so the following exception entry can be tied to the value
            // kind that failed.
            Logger.LogError($"ValueAsString {apiValueData.Type}");
            Logger.LogError(ex);
        }

        // A null from a failed as-cast or from a null string payload ends up as the placeholder
        // text.
        return value ?? UiStrings.NotValue;
    }

    /// <summary>
    /// Returns one dictionary per table, in ElementFactoryTables order. Each dictionary maps a row
    /// owner to its values keyed by qualifier. A factory with no tables gives an empty list.
    /// </summary>
    public static List<IReadOnlyDictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>>>
        GetTable(ISession session, IElementFactory apiFactory)
    {
        var propertyValues = new List<IReadOnlyDictionary<IPropertyOwner,
            IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>>>();

        foreach (var apiFactoryTable in apiFactory.ElementFactoryTables)
        {
            // The columns queried are the table's CoreContractPropertySources, gathered into a
            // list for the query.
            var qualifiers =
                new List<IPropertyQualifier>();

            foreach (var propertyQualifier in apiFactoryTable.CoreContractPropertySources)
            {
                qualifiers.Add(propertyQualifier);
            }
            // One call per table fetches every row against every column at once instead of per
            // cell.
            propertyValues.Add(session.Objects.GetPropertyValues(apiFactoryTable.ElementFactoryTableRows, qualifiers));
        }
        return propertyValues;
    }

    /// <summary>
    /// Resolves each selected (table code, row code) pair to the wrapper row in the group's element
    /// factory, keeping input order. Throws ElementFactoryNotFound when the group is null or has no
    /// factory, and the table or row variant on the first miss, so no partial list is returned. An
    /// empty selection gives an empty list.
    /// </summary>
    public static List<IElementFactoryTableRow> GetRow(
        IGroup? apiGroup, 
        List<IElementFactorySelectedRow> rows)
    {
        if (apiGroup != null && apiGroup.HasElementFactory && apiGroup.ElementFactory != null)
        {
            var apiElementFactory = apiGroup.ElementFactory;

            List<IElementFactoryTableRow> listRow = new();

            foreach (var table in rows)
            {
                // Linear search per selected row; if two tables shared a code, the first would
                // win.
                var apiTable = apiElementFactory.ElementFactoryTables.FirstOrDefault(w => w.AbsoluteCode == table.AbsoluteCodeTable);

                if (apiTable == null)
                {
                    throw DataNotFoundException.ElementFactoryTableNotFound();
                }

                // The row code is searched only within the table matched above.
                var apiRow = apiTable.ElementFactoryTableRows.FirstOrDefault(w => w.AbsoluteCode == table.AbsoluteCodeRow);

                if (apiRow == null)
                {
                    throw DataNotFoundException.ElementFactoryTableRowNotFound();
                }
                listRow.Add(apiRow);
            }

            return listRow;
        }

        throw DataNotFoundException.ElementFactoryNotFound();
    }

    /// <summary>
    /// Фильтр параметра
    /// </summary>
    public static bool FilterPropertyValue(IProperty apiProperty)
    {
        // Returns false for the two dynamic-value properties and for blank string values; every
        // other property passes.
        var absoluteCode = apiProperty.ContractPropertySource.AbsoluteCode;

        if (absoluteCode == DynamicValueDimension ||
            absoluteCode == DynamicValueDesignation)
        {
            return false;
        }

        // Only string values are checked: null, empty or whitespace-only text is rejected, while
        // values of other types pass whatever they hold.
        if (apiProperty.Value is IStringPropertyValue stringValue &&
            (string.IsNullOrWhiteSpace(stringValue.Value)))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// For each request, looks up the cached index of the table by absolute code, applies the
    /// request's filters and demands exactly one matching row. The result pairs table and row codes
    /// in request order, in the form GetRow takes.
    /// </summary>
    public static List<IElementFactorySelectedRow> ResolveRowsByFilters(
        IReadOnlyDictionary<string, CachedTableData> tableIndexMap,
        List<IGetTestFilterValuesRequest> tables)
    {
        // Capacity equals the request count because each request yields exactly one row or throws.
        var rows = new List<IElementFactorySelectedRow>(tables.Count);

        foreach (var t in tables)
        {
            var tableAbsoluteCode = t.TableAbsoluteCode;

            if (!tableIndexMap.TryGetValue(tableAbsoluteCode, out var cached))
            {
                throw DataNotFoundException.ElementFactoryTableNotFound();
            }

            // Null Filters are passed as an empty array, so the query always receives a non-null
            // filter set.
            FilterStructureBuilder.QueryIndex(
                cached.Index,
                (t.Filters?.ToArray() ?? []),
                out var matchCount,
                out var matchedRows);

            // Zero matches and several matches both throw; for example filters matching two rows
            // give matchCount 2 and an AppException naming the table. Rows resolved for earlier
            // requests are discarded with the exception.
            if (matchCount != 1)
            {
                throw new AppException($"Expected exactly 1 matching row for table '{tableAbsoluteCode}', but found {matchCount}");
            }

            // matchedRows holds positions in the index; the single position is mapped to the row's
            // absolute code through RowAbsoluteCodes.
            var rowIndex = matchedRows.Single();
            var rowAbsoluteCode = cached.Index.RowAbsoluteCodes[rowIndex];

            rows.Add(new ElementFactorySelectedRow()
            {
                AbsoluteCodeTable = tableAbsoluteCode,
                AbsoluteCodeRow = rowAbsoluteCode
            });
        }

        return rows;
    }

    /// <summary>
    /// Слияние контейнеров
    /// </summary>
    public static void MergeContainer(
        PropertyOwnerContainer target,
        PropertyOwnerContainer source)
    {
        // Values and definitions are copied category by category by the helpers below; the target
        // container is changed in place.
        MergeValues(target.Values, source.Values);
        MergeDefinitions(target.Definitions, source.Definitions);

        // Units are added without a duplicate check here; a null source holder is skipped, and the
        // same holds for entities below.
        IAbleMeasureUnits? unitsSource = source.MeasureUnits;

        if (unitsSource != null)
        {
            foreach (var unit in unitsSource.Units)
            {
                target.MeasureUnits.Add(unit);
            }
        }

        IAbleMeasureEntities? entitiesSource = source.MeasureEntities;

        if (entitiesSource != null)
        {
            foreach (var entity in entitiesSource.Entities)
            {
                target.MeasureEntities.Add(entity);
            }
        }
        
        // Contracts are deduplicated by ToApiIdentifier equality. Because Any also sees contracts
        // added earlier in this loop, duplicates within the source collapse too. Each source
        // contract scans the whole target, so cost grows with the product of both counts.
        foreach (var contract in source.AllContracts)
        {
            if (!target.AllContracts.Any(c => c.ToApiIdentifier().Equals(contract.ToApiIdentifier())))
            {
                target.AllContracts.Add(contract);
            }
        }
    }

    /// <summary>
    /// Copies every typed value collection from source to target through the Add overload for that
    /// type, skipping null or empty collections. Seventeen categories are handled, from strings
    /// through tables.
    /// </summary>
    private static void MergeValues(
        IAblePropertyValues target, 
        IAblePropertyValues source)
    {
        // Each category is read through its Value property; the null check guards the foreach,
        // which would throw on a null collection.
        var strings = source.StringProperties.Value;
        if (strings != null && strings.Count > 0)
        {
            foreach (var item in strings)
                target.Add(item);
        }

        var doubles = source.DoubleProperties.Value;
        if (doubles != null && doubles.Count > 0)
        {
            foreach (var item in doubles)
                target.Add(item);
        }

        var booleans = source.BooleanProperties.Value;
        if (booleans != null && booleans.Count > 0)
        {
            foreach (var item in booleans)
                target.Add(item);
        }

        var colors = source.ColorProperties.Value;
        if (colors != null && colors.Count > 0)
        {
            foreach (var item in colors)
                target.Add(item);
        }

        var optics = source.OpticProperties.Value;
        if (optics != null && optics.Count > 0)
        {
            foreach (var item in optics)
                target.Add(item);
        }

        var dateTimes = source.DateTimeProperties.Value;
        if (dateTimes != null && dateTimes.Count > 0)
        {
            foreach (var item in dateTimes)
                target.Add(item);
        }

        var images = source.ImageProperties.Value;
        if (images != null && images.Count > 0)
        {
            foreach (var item in images)
                target.Add(item);
        }

        var rtfs = source.RtfProperties.Value;
        if (rtfs != null && rtfs.Count > 0)
        {
            foreach (var item in rtfs)
                target.Add(item);
        }

        var enums = source.EnumProperties.Value;
        if (enums != null && enums.Count > 0)
        {
            foreach (var item in enums)
                target.Add(item);
        }

        var sets = source.SetProperties.Value;
        if (sets != null && sets.Count > 0)
        {
            foreach (var item in sets)
                target.Add(item);
        }

        var integers = source.IntegerProperties.Value;
        if (integers != null && integers.Count > 0)
        {
            foreach (var item in integers)
                target.Add(item);
        }
        
        var binaries = source.BinaryProperties.Value;
        if (binaries != null && binaries.Count > 0)
        {
            foreach (var item in binaries)
                target.Add(item);
        }

        var guids = source.GuidProperties.Value;
        if (guids != null && guids.Count > 0)
        {
            foreach (var item in guids)
                target.Add(item);
        }

        var enumBools = source.EnumBoolProperties.Value;
        if (enumBools != null && enumBools.Count > 0)
        {
            foreach (var item in enumBools)
                target.Add(item);
        }

        var enumDoubles = source.EnumDoubleProperties.Value;
        if (enumDoubles != null && enumDoubles.Count > 0)
        {
            foreach (var item in enumDoubles)
                target.Add(item);
        }

        var enumInts = source.EnumIntProperties.Value;
        if (enumInts != null && enumInts.Count > 0)
        {
            foreach (var item in enumInts)
                target.Add(item);
        }

        var enumStrings = source.EnumStringProperties.Value;
        if (enumStrings != null && enumStrings.Count > 0)
        {
            foreach (var item in enumStrings)
                target.Add(item);
        }

        var tables = source.TableProperties.Value;
        if (tables != null && tables.Count > 0)
        {
            foreach (var item in tables)
                target.Add(item);
        }
    }
    
    /// <summary>
    /// Same pattern as MergeValues for definitions, but the collections are read directly rather
    /// than through Value, and doubles come first.
    /// </summary>
    private static void MergeDefinitions(
        IAblePropertyDefinitions target,
        IAblePropertyDefinitions source)
    {
        // Null or empty categories are skipped; the loop enumerates the source property again
        // rather than the local copy.
        var doubles = source.DoubleProperties;
        if (doubles != null && doubles.Count > 0)
        {
            foreach (var item in source.DoubleProperties)
            {
                target.Add(item);
            }
        }

        var strings = source.StringProperties;
        if (strings != null && strings.Count > 0)
        {
            foreach (var item in source.StringProperties)
            {
                target.Add(item);
            }
        }

        var booleans = source.BooleanProperties;
        if (booleans != null && booleans.Count > 0)
        {
            foreach (var item in source.BooleanProperties)
            {
                target.Add(item);
            }
        }

        var colors = source.ColorProperties;
        if (colors != null && colors.Count > 0)
        {
            foreach (var item in source.ColorProperties)
            {
                target.Add(item);
            }
        }

        var optics = source.OpticProperties;
        if (optics != null && optics.Count > 0)
        {
            foreach (var item in source.OpticProperties)
            {
                target.Add(item);
            }
        }

        var dates = source.DateTimeProperties;
        if (dates != null && dates.Count > 0)
        {
            foreach (var item in source.DateTimeProperties)
            {
                target.Add(item);
            }
        }

        var images = source.ImageProperties;
        if (images != null && images.Count > 0)
        {
            foreach (var item in source.ImageProperties)
            {
                target.Add(item);
            }
        }

        var rtfs = source.RtfProperties;
        if (rtfs != null && rtfs.Count > 0)
        {
            foreach (var item in source.RtfProperties)
            {
                target.Add(item);
            }
        }

        var enums = source.EnumProperties;
        if (enums != null && enums.Count > 0)
        {
            foreach (var item in source.EnumProperties)
            {
                target.Add(item);
            }
        }

        var sets = source.SetProperties;
        if (sets != null && sets.Count > 0)
        {
            foreach (var item in source.SetProperties)
            {
                target.Add(item);
            }
        }

        var integers = source.IntegerProperties;
        if (integers != null && integers.Count > 0)
        {
            foreach (var item in source.IntegerProperties)
            {
                target.Add(item);
            }
        }

        var binaries = source.BinaryProperties;
        if (binaries != null && binaries.Count > 0)
        {
            foreach (var item in source.BinaryProperties)
            {
                target.Add(item);
            }
        }

        var guids = source.GuidProperties;
        if (guids != null && guids.Count > 0)
        {
            foreach (var item in source.GuidProperties)
            {
                target.Add(item);
            }
        }

        var enumBools = source.EnumBoolProperties;
        if (enumBools != null && enumBools.Count > 0)
        {
            foreach (var item in source.EnumBoolProperties)
            {
                target.Add(item);
            }
        }

        var enumDoubles = source.EnumDoubleProperties;
        if (enumDoubles != null && enumDoubles.Count > 0)
        {
            foreach (var item in source.EnumDoubleProperties)
            {
                target.Add(item);
            }
        }

        var enumInts = source.EnumIntProperties;
        if (enumInts != null && enumInts.Count > 0)
        {
            foreach (var item in source.EnumIntProperties)
            {
                target.Add(item);
            }
        }

        var enumStrings = source.EnumStringProperties;
        if (enumStrings != null && enumStrings.Count > 0)
        {
            foreach (var item in source.EnumStringProperties)
            {
                target.Add(item);
            }
        }

        // Table definitions are copied last, after the other sixteen categories.
        var tables = source.TableProperties;
        if (tables != null && tables.Count > 0)
        {
            foreach (var item in source.TableProperties)
            {
                target.Add(item);
            }
        }
    }
}
