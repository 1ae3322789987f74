/*
 * Filters the links of one link definition end down to the tool assemblies whose tool or parts
 * satisfy every active search property of a request. GetCompabilityObjects resolves the link end
 * through CreateLinkDefinitionEnd. For each active search property it calls CreateSimpleCondition,
 * which calls CreateValueData to turn the request's typed value lists into property value data.
 * Each condition runs once against the property owner scope and yields a list of matching owner
 * ids. Each link's tool and part ids are then tested against all of those lists. The validation
 * exceptions thrown in this class all fire before any link is examined.
 */
namespace Welletec.Polynom.ToolAssembly.Services;
using System.Collections.Generic;
using System.Linq;
using System;

using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Models;
using Interfaces;
using Interfaces.Requests;
using Web.Api.Plugins.Contracts.Models.Base;
using Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Web.Api.Plugins.Contracts.Interfaces.Enums;
using Web.Api.Plugins.Kernel.Extensions;
using AblePropertyValues =
    Welletec.Polynom.Web.Api.Client.Interfaces.IAblePropertyValues;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;


/// <summary>
/// Holds no state: every method takes the session and the request explicitly, and only
/// GetCompabilityObjects is public, as an extension on ISession.
/// </summary>
public static class ToolAssemblyService {

    /// <summary>
    /// Chooses a branch by the runtime type of propertyDefinition, finds the entry whose ObjectId
    /// equals valueId in the matching typed list of values, and wraps that entry in value data of
    /// the same type. Every branch throws if the list for its type is absent or holds no entry with
    /// that id. If several entries share the id, FirstOrDefault takes the first. A definition of
    /// any type not listed here reaches default and throws.
    /// </summary>
    private static IPropertyValueData CreateValueData(ISession session, IPropertyDefinition propertyDefinition, AblePropertyValues values, int valueId)
    {
        switch (propertyDefinition)
        {
            case IStringPropertyDefinition strPropDef:
                if(values.StringProperties.Value == null)
                    throw new Exception("Ожидалось значение типа String");

                var strValue = values.StringProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(strValue == null)
                    throw new Exception("Не указано значение свойства");

               return strPropDef.CreateStringPropertyValueData(strValue.Value);

            case IDoublePropertyDefinition doublePropDef:
                if(values.DoubleProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Double");

                var doubleValue = values.DoubleProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(doubleValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // A unit sent with the value is loaded from the session by its id; without one,
                // the value is taken to be in the basic unit of the property's measure entity.
                var measure = doubleValue.Value.MeasureUnit != null
                    ? session.Objects.Get<IMeasureUnit>(doubleValue.Value.MeasureUnit.ObjectId.CreateApiIdentifier(IdentifiableObjectType.MeasureUnit))
                    : doublePropDef.MeasureEntity.BasicUnit;
                var doubleData = Web.Api.Data.Sources.Common.AblePropertyHelper.CreateDoublePropertyValueData(doublePropDef, doubleValue, measure, false);
                // A null result from the helper is turned into an exception, so this branch never
                // returns null value data.
                if (doubleData == null)
                    throw new Exception("Ошибка создания значения Double-свойства");

                return doubleData;

            case IBooleanPropertyDefinition boolPropDef:
                if(values.BooleanProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Boolean");

                var boolValue = values.BooleanProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                // Lifting into bool? lets one HasValue check cover both a missing entry and an
                // entry whose value is null.
                bool? boolVal = boolValue?.Value;
                if(!boolVal.HasValue)
                    throw new Exception("Не указано значение свойства");

                return boolPropDef.CreateBooleanPropertyValueData(boolValue.Value.Value);

            case IColorPropertyDefinition colorPropDef:
                if(values.ColorProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Color");

                var colorValue = values.ColorProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(colorValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // Each channel goes through Convert.ToInt32 before Color.FromArgb, which throws
                // ArgumentException when any resulting channel lies outside 0 to 255.
                return colorPropDef.CreateColorPropertyValueData(System.Drawing.Color.FromArgb(Convert.ToInt32(colorValue.Value.A), Convert.ToInt32(colorValue.Value.R), Convert.ToInt32(colorValue.Value.G), Convert.ToInt32(colorValue.Value.B)));

            case IOpticPropertyDefinition opticPropDef:
                if(values.OpticProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Optic");

                var opticValue = values.OpticProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(opticValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                return opticPropDef.CreateOpticPropertyValueData(opticValue.Value.Ambient, opticValue.Value.Diffuse, opticValue.Value.Emission, opticValue.Value.Shininess, opticValue.Value.Specularity, opticValue.Value.Transparency);

            case IDateTimePropertyDefinition dateTimePropDef:
                if(values.DateTimeProperties.Value == null)
                    throw new Exception("Ожидалось значение типа DateTime");

                var dateTimeValue = values.DateTimeProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(dateTimeValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                return dateTimePropDef.CreateDateTimePropertyValueData(dateTimeValue.Value.Value, dateTimeValue.Value.UseTime);

            case IRtfPropertyDefinition rtfPropDef:
                if(values.RtfProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Rtf");

                var rtfValue = values.RtfProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(rtfValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                return rtfPropDef.CreateRtfPropertyValueData(rtfValue.Value);

            case IIntegerPropertyDefinition intPropDef:
                if(values.IntegerProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Integer");

                var intValue = values.IntegerProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                // As in the Boolean case, the nullable int makes one HasValue check cover both a
                // missing entry and a null value.
                int? val = intValue?.Value;
                if(!val.HasValue)
                    throw new Exception("Не указано значение свойства");

                return intPropDef.CreateIntegerPropertyValueData(intValue.Value.Value);

            case IGuidPropertyDefinition guidPropDef:
                if(values.GuidProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Guid");

                var guidValue = values.GuidProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(guidValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // Guid.Parse throws FormatException if the string is not a recognised GUID format,
                // so a malformed value fails while the condition is being built.
                return guidPropDef.CreateGuidPropertyValueData(Guid.Parse(guidValue.Value));

            case IEnumPropertyDefinition enumPropDef:
                if(values.EnumProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Enum");

                var enumValue = values.EnumProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(enumValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                return enumPropDef.CreateEnumPropertyValueData(enumValue.Value);

            case ISetPropertyDefinition setPropDef:
                if(values.SetProperties.Value == null)
                    throw new Exception("Ожидалось значение типа Set");

                var setValue = values.SetProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(setValue?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // Copying into a HashSet drops repeated strings, so a set value sent as ["a", "a",
                // "b"] becomes the two members a and b.
                var enumStrValuesHashSet = new HashSet<string>();
                foreach (var v in setValue.Value)
                {
                    enumStrValuesHashSet.Add(v);
                }

                return setPropDef.CreateSetPropertyValueData(enumStrValuesHashSet);

            case IEnumBoolPropertyDefinition enumBoolPropDef:
                if(values.EnumBoolProperties.Value == null)
                    throw new Exception("Ожидалось значение типа EnumBool");

                var enumBoolData = values.EnumBoolProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(enumBoolData?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // The request names an item by both value and description. Single throws if no
                // item of the definition matches both, or if more than one does, so only an exact,
                // unique match is accepted.
                var enumBoolItem = enumBoolPropDef.Items.Single(item => item.Value == enumBoolData.Value.Value && item.Description == enumBoolData.Value.Description);
                return enumBoolPropDef.CreateEnumBoolPropertyValueData(enumBoolItem);

            case IEnumDoublePropertyDefinition enumDoublePropDef:
                if(values.EnumDoubleProperties.Value == null)
                    throw new Exception("Ожидалось значение типа EnumDouble");

                var enumDoubleData = values.EnumDoubleProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(enumDoubleData?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // Same exact-match rule as the EnumBool case; Equals tests exact equality with no
                // tolerance, so a value that differs from an item only by rounding finds no item
                // and throws.
                var enumDoubleItem = enumDoublePropDef.Items.Single(item => item.Value.Equals(enumDoubleData.Value.Value) && item.Description == enumDoubleData.Value.Description);
                return enumDoublePropDef.CreateEnumDoublePropertyValueData(enumDoubleItem);

            case IEnumIntPropertyDefinition enumIntPropDef:
                if(values.EnumIntProperties.Value == null)
                    throw new Exception("Ожидалось значение типа EnumInt");

                var enumIntData = values.EnumIntProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(enumIntData?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // Same value-and-description match as above, with Single rejecting a missing or
                // repeated item.
                var enumIntItem = enumIntPropDef.Items.Single(item => item.Value == enumIntData.Value.Value && item.Description == enumIntData.Value.Description);
                return enumIntPropDef.CreateEnumIntPropertyValueData(enumIntItem);

            case IEnumStringPropertyDefinition enumStringPropDef:
                if(values.EnumStringProperties.Value == null)
                    throw new Exception("Ожидалось значение типа EnumString");

                var enumStringData = values.EnumStringProperties.Value.FirstOrDefault(x => x.ObjectId == valueId);
                if(enumStringData?.Value == null)
                    throw new Exception("Не указано значение свойства");

                // String values and descriptions are compared with ==, which is ordinal and
                // case-sensitive, so "Steel" does not match an item "steel".
                var enumStringItem = enumStringPropDef.Items.Single(item => item.Value == enumStringData.Value.Value && item.Description == enumStringData.Value.Description);
                return enumStringPropDef.CreateEnumStringPropertyValueData(enumStringItem);

            default:
                throw new Exception("Неверно указан тип свойства");
        }
    }

    /// <summary>
    /// Builds one search condition from a request search property. It resolves the property
    /// definition and checks that the requested comparison operation is one the definition
    /// supports. It builds a comparison value only when the operation needs one.
    /// </summary>
    private static ISimpleCondition CreateSimpleCondition(ISession session, IGetCompabilityObjectsRequest request, ISearchProperty requestPropertyDefinition) {
        IPropertyDefinition propertyDefinition;
        // The absolute code takes priority: when both a code and an identifier are present, the
        // identifier is ignored.
        if(!string.IsNullOrEmpty(requestPropertyDefinition.AbsoluteCode))
            propertyDefinition = session.Objects.Get<IPropertyDefinition>(requestPropertyDefinition.AbsoluteCode);
        else if(requestPropertyDefinition.Identifier != null)
            propertyDefinition = session.Objects.Get<IPropertyDefinition>(
                ApiObjectIdentifier.Create(requestPropertyDefinition.Identifier.ObjectId, (int)requestPropertyDefinition.Identifier.TypeId)
            );
        else
            throw new Exception("Не указан Идентификатор или Абсолютный код для PropertyDefinition");

        // Catches a lookup that returned null, as distinct from a request that named neither a
        // code nor an identifier.
        if(propertyDefinition == null)
            throw new Exception("Указанный PropertyDefinition не найден");

        IPropertyValueData? propertyValueData = null;
        // SingleOrDefault yields null when the definition does not list the operation, which is
        // reported below. It throws InvalidOperationException if the operation is listed more than
        // once.
        var compareOperationMetadata = propertyDefinition.GetMetadata().CompareOperationsMetadata.SingleOrDefault(x => x.Operation == requestPropertyDefinition.Operation);
        if(compareOperationMetadata == null)
            throw new Exception("Выбранная операция сравнения не соответствует указанному PropertyDefinition");
        // For operations flagged IsNullValue no value is read, so requestPropertyDefinition.Value
        // is not touched and propertyValueData stays null. Otherwise the value's ObjectId is the
        // key that links this search property to its entry in request.Values.
        if(!compareOperationMetadata.IsNullValue)
            propertyValueData = CreateValueData(session, propertyDefinition, request.Values, requestPropertyDefinition.Value.ObjectId);

        return session.Objects.CreateSimpleCondition(null, propertyDefinition, requestPropertyDefinition.Operation, propertyValueData, null, requestPropertyDefinition.Options);
    }

    /// <summary>
    /// Resolves the link definition end by the same rules as the property definition above. The
    /// absolute code is tried first, then the identifier, and an exception follows if neither is
    /// given; a lookup that finds nothing also throws.
    /// </summary>
    private static ILinkDefinitionEnd CreateLinkDefinitionEnd(ISession session, ICompoundObjectIdentifier requestLinkDefinitionEnd) {
        ILinkDefinitionEnd linkDefinitionEnd;
        if(!string.IsNullOrEmpty(requestLinkDefinitionEnd.AbsoluteCode))
            linkDefinitionEnd = session.Objects.Get<ILinkDefinitionEnd>(requestLinkDefinitionEnd.AbsoluteCode);
        else if(requestLinkDefinitionEnd.Identifier != null)
            linkDefinitionEnd = session.Objects.Get<ILinkDefinitionEnd>(
                ApiObjectIdentifier.Create(requestLinkDefinitionEnd.Identifier.ObjectId, (int)requestLinkDefinitionEnd.Identifier.TypeId)
            );
        else
            throw new Exception("Не указан Идентификатор или Код для LinkDefinitionEnd");

        if(linkDefinitionEnd == null)
            throw new Exception("Указанный LinkDefinitionEnd не найден");

        return linkDefinitionEnd;
    }

    /// <summary>
    /// Returns the tool assemblies reachable through the requested link definition end that satisfy
    /// all active search properties, each with its parts listed in CompositionObjects.
    /// </summary>
    public static List<IToolAssembly> GetCompabilityObjects(this ISession session, IGetCompabilityObjectsRequest request) {
        var result = new List<IToolAssembly>();

        // Inactive search properties are dropped here and never validated, so an inactive entry
        // with a bad code or value cannot make the call fail.
        var searchProperties = request.SearchProperties.Where(searchPropertiesItem => searchPropertiesItem.IsActive).ToList();

        var requestLinkDefinitionEnd = request.LinkDefinitionEnd;

        var linkDefinitionEnd = CreateLinkDefinitionEnd(session, requestLinkDefinitionEnd);

        // Every condition is evaluated against this one scope object, which is loaded once for the
        // whole call.
        var propertyOwnerScope = session.Objects.Get<IPropertyOwnerScope>(1.CreateApiIdentifier(ObjectType.PropertyOwnerScope));

        // Holds one list of matching owner ids per active search property, in request order. It is
        // filled completely before any link is examined.
        var searchAllCondition = new List<List<int>>();

        foreach(var requestPropertyDefinition in searchProperties) {
            var simpleCondition = CreateSimpleCondition(session, request, requestPropertyDefinition);
            // Each search property is wrapped alone in its own complex condition with the
            // request's intersection type. The conditions are therefore evaluated separately and
            // combined later by the link loop, not by a single search.
            var searchCondition = session.Objects.CreateComplexCondition((IntersectionType)request.IntersectionType, new[] { simpleCondition });
            var searchResult = propertyOwnerScope.Intersect(searchCondition).GetPropertyOwnerScopeItems<IPropertyOwner>().Select(item => item.PropertyOwner.ObjectId).ToList();
            searchAllCondition.Add(searchResult);
        }

        // Each link yields one candidate tool assembly: its source element is the tool and its
        // linked instances are the parts.
        foreach(var link in linkDefinitionEnd.Links) {
            var toolElement = link.SourceLinkedItem.LinkedElement;
            var tool = new ToolAssembly() {
                Name = toolElement.Name,
                ObjectId = toolElement.ObjectId,
                TypeId = (IdentifiableObjectType)toolElement.ObjectType,
            };

            // The candidate id list starts with the tool's own id, so a condition can be met by
            // the tool as well as by any of its parts.
            var resultSearch = new List<int>() { toolElement.ObjectId };
            foreach (var linkInstance in link.LinkedInstances) {
                var partElement = linkInstance.SourceLinkableItem.LinkedElement;
                tool.CompositionObjects.Add(new NamedObject()
                {
                    Name = partElement.Name,
                    ObjectId = partElement.ObjectId,
                    TypeId = (IdentifiableObjectType)partElement.ObjectType
                });
                resultSearch.Add(partElement.ObjectId);
            }

            var resultSearchAllCondition = new List<bool>();
            // A condition counts as met when at least one id of the tool or its parts appears in
            // its result list, and different conditions may be met by different parts. Example:
            // tool 10 with parts 20 and 30, checked against results [30, 40] and [50], gives true
            // and false.
            foreach (var searchResultItem in searchAllCondition) {
                if(resultSearch.Intersect(searchResultItem).Any()) {
                    resultSearchAllCondition.Add(true);
                } else {
                    resultSearchAllCondition.Add(false);
                }
            }

            // The tool is kept only when no condition failed, so the tool in the example above is
            // excluded. With no active search properties the flag list is empty, Any returns
            // false, and every linked tool is returned.
            if (!resultSearchAllCondition.Any(resultSearchAllConditionItem => !resultSearchAllConditionItem)) {
                result.Add(tool);
            }
        }

        return result;
    }
}
