/*
 * Turns a client search request into a wrapper-layer search condition and intersects it with a
 * search area. GetSearchResult walks the request's simple, grouped, property-value compatibility
 * and element compatibility conditions inside one data-service transaction and hands each to a
 * builder method in this class. The builders resolve identifiers through the session, check that
 * each referenced object and operation exists, and turn request values into typed property-value
 * data. A per-thread file service field is shared between GetSearchResult, SetFileManagerService
 * and the image branch of CreateSimpleCondition, so image conditions on a thread need that field
 * to be set before they are built. Request values are matched to conditions by ObjectId.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using IAblePropertyValuesRequest = Welletec.Polynom.Web.Api.Client.Interfaces.IAblePropertyValuesRequest;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Sources.Data;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using System.Collections.Generic;
using System.Linq;
using SearchModels = Welletec.Polynom.Web.Api.Client.Interfaces;
using ICompatibilityConditionForElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForElement;
using ICompatibilityConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForPropValue;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using ISimpleCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition;

namespace Welletec.Polynom.Web.Api.Data.Sources.Common
{
    /// <summary>
    /// Stateless apart from the per-thread file service field; the builder methods are public, and
    /// the two compatibility builders and CreateSimpleCondition take an onlySaveCondition flag that
    /// loosens some value checks.
    /// </summary>
    public static class SearchConditionsHelper
    {
        /// <summary>
        /// Marked ThreadStatic, so each thread sees its own copy, and the field starts as null on
        /// any thread where nothing has assigned it.
        /// </summary>
        [ThreadStatic]
        private static IFileManagerService _fileManagerService;

        /// <summary>
        /// Builds the full condition for a search and returns the objects of apiSearchArea that
        /// match it. The conditions go into a list in a fixed order: enabled simple conditions,
        /// then grouped conditions, then enabled property-value compatibility conditions, then
        /// enabled element compatibility conditions. The list is then joined with the request's
        /// IntersectionType and intersected with the search area. Any exception from a builder ends
        /// the call without a result.
        /// </summary>
        public static IPropertyOwnerScope GetSearchResult(
            ISession session,
            IPropertyOwnerScope apiSearchArea,
            SearchModels.IComplexCondition requestCondition,
            IAblePropertyValuesRequest values,
            IFileManagerService fileManagerService = null)
        {
            // Filled inside the transaction callback below and read after it, so the callback has
            // to run before the method returns for the list to hold any conditions.
            var apiConditions = new List<ICondition>();
            // This is a static field of the calling thread. Each call replaces it, even with
            // null, and CreateSimpleCondition reads it later when it builds image values.
            _fileManagerService = fileManagerService;
            // When requestCondition is null the transaction is skipped and apiConditions stays
            // empty.
            if (requestCondition != null)
            {
                // All session lookups done by the builders for this request run inside this one
                // transaction.
                DataService.Transaction(session, () =>
                {
                    if (requestCondition.SimpleConditions != null)
                    {
                        // Disabled simple conditions are left out of the result entirely rather
                        // than being built and switched off.
                        foreach (var condition in requestCondition.SimpleConditions.Where(condition => condition.Enabled))
                        {
                            // When values is null, each condition gets a fresh empty
                            // AblePropertyValuesRequest instead, so the builders never receive a
                            // null values object.
                            apiConditions.Add(CreateSimpleCondition(session, condition, values ?? new AblePropertyValuesRequest()));
                        }
                    }

                    if (requestCondition.ComplexConditions != null)
                    {
                        // Each grouped condition becomes one complex condition nested in the outer
                        // list. A group with a null SimpleConditions list, or with none of its
                        // conditions enabled, adds nothing.
                        foreach (var condition in requestCondition.ComplexConditions)
                        {
                            // если включено условие, то должно быть включено хотя бы одно из простых условий
                            if (condition.SimpleConditions != null && condition.SimpleConditions.Any(c => c.Enabled))
                            {
                                var simpleConditions = new List<ISimpleCondition>();
                                // Unlike the top-level loop, this one converts every simple
                                // condition in the group, disabled ones included, once at least
                                // one of them is enabled.
                                foreach (var conditionSimpleCondition in condition.SimpleConditions)
                                {
                                    simpleConditions.Add(
                                        CreateSimpleCondition(session, conditionSimpleCondition, values ?? new AblePropertyValuesRequest()));
                                }

                                // Members of a group are always joined with And, whatever
                                // IntersectionType the outer request uses.
                                apiConditions.Add(
                                    session.Objects.CreateComplexCondition(Welletec.Polynom.Wrapper.FullMdm.Enums.IntersectionType.And, simpleConditions));
                            }
                        }
                    }

                    if (requestCondition.PropValueConditions != null)
                    {
                        // Only enabled property-value compatibility conditions are built; the
                        // built ones are passed values but not onlySaveCondition, so it stays
                        // false.
                        foreach (var condition in requestCondition.PropValueConditions.Where(condition => condition.Enabled))
                        {
                            apiConditions.Add(
                                CreatePropValueCompatibilityCondition(session, condition, values ?? new AblePropertyValuesRequest()));
                        }
                    }

                    if (requestCondition.ElementConditions != null)
                    {
                        // Element compatibility conditions need no request values, only the
                        // session and the condition itself.
                        foreach (var condition in requestCondition.ElementConditions.Where(condition => condition.Enabled))
                        {
                            apiConditions.Add(
                                CreateElementCompatibilityCondition(session, condition));
                        }
                    }
                });
            }

            // в данном запросе не происходит никаких транзакций, поэтому видимо эти вызовы вне транзакции
            return session.Objects.CreateComplexCondition(
                    (Welletec.Polynom.Wrapper.FullMdm.Enums.IntersectionType)requestCondition.IntersectionType,
                    apiConditions)
                .Intersect(apiSearchArea);
        }

        /// <summary>
        /// Builds a compatibility condition for a link definition end and fills in the value of
        /// each comparing condition it exposes from the request. The comparing conditions come from
        /// the created object, not from the request; request entries are matched to them by
        /// definition ObjectId. Request entries that match no exposed condition are ignored.
        /// </summary>
        public static ICompatibilityConditionForPropValue CreatePropValueCompatibilityCondition(
            ISession session,
            SearchModels.ICompatibilityConditionForPropValue compatibilityCondition,
            IAblePropertyValuesRequest values,
            bool onlySaveCondition = false)
        {
            // The identifier is built from the request's ObjectId and TypeId; a null result from
            // Get ends the call with a not-found exception before anything is created.
            var apiLinkDefinitionEnd = session.Objects.Get<ILinkDefinitionEnd>(
                compatibilityCondition.LinkDefinitionEnd.ObjectId.CreateApiIdentifier(
                    compatibilityCondition.LinkDefinitionEnd.TypeId));
            if (apiLinkDefinitionEnd == null)
            {
                throw DataNotFoundException.LinkDefinitionEnd();
            }

            // The created object already holds one comparing condition per definition; the loop
            // below only switches each one on or off and assigns values.
            var result = session.Objects.CreateCompatibilityCondition(apiLinkDefinitionEnd);
            result.Enabled = true;
            foreach (var apiComparingCondition in result.ComparingConditions)
            {
                // проверка, что имеется сравнительное условие для APIComparingCondition
                var requestComparingCondition = compatibilityCondition.ComparingConditions.FirstOrDefault(x =>
                    x.ComparingConditionDefinition.ObjectId == apiComparingCondition.ComparingConditionDefinition.ObjectId);
                // Every comparing condition on the created object must have a matching request
                // entry, even one that is to be disabled; a missing entry throws.
                if (requestComparingCondition == null)
                {
                    throw DataNotFoundException.ComparingCondition();
                }

                // A disabled entry only switches the condition off; its PropertyValue is not read,
                // so it may be null.
                if (!requestComparingCondition.IsEnabled)
                {
                    apiComparingCondition.IsEnabled = false;
                    continue;
                }

                // An enabled entry must point at a value in the values request, otherwise the call
                // fails with a required-field error.
                if (requestComparingCondition.PropertyValue == null)
                {
                    throw new BadRequestException(ErrorStrings.Required);
                }

                var propertyValueId = requestComparingCondition.PropertyValue.ObjectId;

                // The switch picks the value list by the property definition's runtime type. Only
                // the string, double, rtf, integer, enum, set, enum-double, enum-int and
                // enum-string types are handled here; any other type, boolean included, falls to
                // the default branch and throws.
                var apiPropertyDefinition = apiComparingCondition.GetPropertyDefinition();
                IPropertyValueData apiPropertyValueData;
                switch (apiPropertyDefinition)
                {
                    case IStringPropertyDefinition apiStringPropertyDefinition:
                        {
                            // Single throws InvalidOperationException when no value or more than
                            // one value in the list carries this ObjectId, so each referenced id
                            // must appear exactly once.
                            var propertyValueData = values.StringProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            apiPropertyValueData = apiStringPropertyDefinition.CreateStringPropertyValueData(propertyValueData.Value);
                        }
                        break;
                    case IDoublePropertyDefinition apiDoublePropertyDefinition:
                        {
                            var propertyValueData = values.DoubleProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            // The measure unit stays null when the request gives none, and the
                            // helper then receives null for it.
                            IMeasureUnit apiMeasureUnit = null;
                            if (propertyValueData?.Value.MeasureUnit != null)
                            {
                                // This lookup uses the TypeId sent with the request, whereas
                                // CreateSimpleCondition always uses the MeasureUnit object type.
                                apiMeasureUnit = session.Objects.Get<IMeasureUnit>(
                                    propertyValueData.Value.MeasureUnit.ObjectId.CreateApiIdentifier(propertyValueData.Value.MeasureUnit.TypeId));
                            }

                            // onlySaveCondition is passed through so the helper can relax its
                            // value checks when the condition is only being stored.
                            apiPropertyValueData = AblePropertyHelper.CreateDoublePropertyValueData(
                                apiDoublePropertyDefinition,
                                propertyValueData,
                                apiMeasureUnit,
                                onlySaveCondition);
                        }

                        break;
                    case IRtfPropertyDefinition apiRtfPropertyDefinition:
                        {
                            var propertyValueData = values.RtfProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            apiPropertyValueData = apiRtfPropertyDefinition.CreateRtfPropertyValueData(propertyValueData.Value);
                        }

                        break;
                    case IIntegerPropertyDefinition apiIntegerPropertyDefinition:
                        {
                            var integerPropertyData = values.IntegerProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            // A null integer becomes the type's default; for example a request
                            // value of null is stored as 0.
                            apiPropertyValueData = apiIntegerPropertyDefinition.CreateIntegerPropertyValueData(integerPropertyData.Value ?? default);
                        }

                        break;
                    case IEnumPropertyDefinition apiEnumPropertyDefinition:
                        {
                            var propertyValueData = values.EnumProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            apiPropertyValueData = apiEnumPropertyDefinition.CreateEnumPropertyValueData(propertyValueData.Value);
                        }

                        break;
                    case ISetPropertyDefinition apiSetPropertyDefinition:
                        {
                            var propertyValueData = values.SetProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            // Copying into a HashSet drops repeated entries; for example the
                            // values A, B and A become the set {A, B}.
                            ISet<string> enumValues = new HashSet<string>();
                            foreach (var value in propertyValueData.Value)
                            {
                                enumValues.Add(value);
                            }

                            apiPropertyValueData = apiSetPropertyDefinition.CreateSetPropertyValueData(enumValues);
                        }

                        break;
                    case IEnumDoublePropertyDefinition apiEnumDoublePropertyDefinition:
                        {
                            var enumDoubleData = values.EnumDoubleProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            // The request value must equal exactly one item of the definition;
                            // Single throws on no match or on more than one, unlike
                            // CreateSimpleCondition, which reports a wrong-value error.
                            var apiEnumDoubleItem = apiEnumDoublePropertyDefinition.Items.Single(item =>
                                item.Value.Equals(enumDoubleData.Value.Value));
                            apiPropertyValueData = apiEnumDoublePropertyDefinition.CreateEnumDoublePropertyValueData(apiEnumDoubleItem);
                        }

                        break;
                    case IEnumIntPropertyDefinition apiEnumIntPropertyDefinition:
                        {
                            var enumIntData = values.EnumIntProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            // Matched by equality of the item's value with the request's integer
                            // value; Single fails the same way when there is no match or more than
                            // one.
                            var apiEnumIntItem = apiEnumIntPropertyDefinition.Items.Single(item =>
                                item.Value == enumIntData.Value.Value);
                            apiPropertyValueData = apiEnumIntPropertyDefinition.CreateEnumIntPropertyValueData(apiEnumIntItem);
                        }

                        break;
                    case IEnumStringPropertyDefinition apiEnumStringPropertyDefinition:
                        {
                            var enumStringData = values.EnumStringProperties.Value.Single(x => x.ObjectId == propertyValueId);
                            var apiEnumStringItem = apiEnumStringPropertyDefinition.Items.Single(item =>
                                item.Value == enumStringData.Value);
                            apiPropertyValueData = apiEnumStringPropertyDefinition.CreateEnumStringPropertyValueData(apiEnumStringItem);
                        }

                        break;
                    default:
                        throw BadRequestException.IncorrectPropertyDefinitionType();
                }

                // Only a built value object is assigned; a null value data leaves the comparing
                // condition as it was created.
                if (apiPropertyValueData != null)
                {
                    apiComparingCondition.AssignPropertyValue(apiPropertyValueData);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a compatibility condition between a link definition end and one element and
        /// decides which comparing conditions are switched on. A comparing condition is on when its
        /// definition id is listed in EnabledComparingConditionDefinitions and off otherwise. A
        /// mandatory condition that is not listed throws.
        /// </summary>
        public static ICompatibilityConditionForElement CreateElementCompatibilityCondition(
            ISession session,
            SearchModels.ICompatibilityConditionForElement compatibilityCondition,
            bool onlySaveCondition = false)
        {
            var apiLinkDefinitionEnd = session.Objects.Get<ILinkDefinitionEnd>(
                compatibilityCondition.LinkDefinitionEnd.ObjectId.CreateApiIdentifier(
                    compatibilityCondition.LinkDefinitionEnd.TypeId));
            if (apiLinkDefinitionEnd == null)
            {
                throw DataNotFoundException.LinkDefinitionEnd();
            }

            // The element identifier is always built with the ContractElement object type; the
            // request carries only the element's ObjectId for this lookup.
            var apiElement = session.Objects.Get<IElement>(
                compatibilityCondition.Element.ObjectId.CreateApiIdentifier(IdentifiableObjectType.ContractElement));
            if (apiElement == null)
            {
                throw DataNotFoundException.Element();
            }

            var result = session.Objects.CreateCompatibilityCondition(apiLinkDefinitionEnd, apiElement);
            result.Enabled = true;
            // Starts true and turns false as soon as any comparing condition is switched on; it is
            // true after the loop only when nothing was enabled.
            var hasEnable = true;
            foreach (var apiComparingCondition in result.ComparingConditions)
            {
                // SingleOrDefault throws InvalidOperationException when the enabled list names the
                // same definition id more than once.
                if (compatibilityCondition.EnabledComparingConditionDefinitions.SingleOrDefault(x =>
                        x.ObjectId == apiComparingCondition.ComparingConditionDefinition.ObjectId) != null)
                {
                    apiComparingCondition.IsEnabled = true;
                    hasEnable = false;
                    continue;
                }

                // Reached only for conditions the request did not list, so a mandatory condition
                // left out of the list stops the whole build.
                if (apiComparingCondition.IsMandatory)
                {
                    throw new DataNotFoundException($"Сравнительное условие с ComparingConditionDefinitionId={apiComparingCondition.ComparingConditionDefinition.ObjectId} должно быть включено");
                }

                apiComparingCondition.IsEnabled = false;
            }

            // A condition with every comparing condition off is rejected during a search but
            // allowed when onlySaveCondition is true, which lets such a condition be stored.
            if (hasEnable && !onlySaveCondition)
            {
                throw new DataNotFoundException("Не выбрано ни одно из условий совместимости");
            }

            return result;
        }

        /// <summary>
        /// This sets the calling thread's file service only while none is set. A call with another
        /// service has no effect until GetSearchResult overwrites the field.
        /// </summary>
        public static void SetFileManagerService(IFileManagerService fileManagerService = null)
        {
            if (_fileManagerService == null)
            {
                _fileManagerService = fileManagerService;
            }
        }

        /// <summary>
        /// Builds one simple search condition from either a property definition or a search target
        /// qualifier. The comparison operation must be one listed in the property's metadata. For
        /// operations that need a value, the value is read from the matching list in values by the
        /// condition's Value.ObjectId and converted to property-value data of the property's type.
        /// </summary>
        public static ISimpleCondition CreateSimpleCondition(
            ISession session,
            SearchModels.ISimpleCondition simpleCondition,
            IAblePropertyValuesRequest values,
            bool onlySaveCondition = false)
        {
            IPropertyDefinition apiPropertyDefinition;
            ISearchConditionTargetQualifier apiTargetQualifier;
            // A Definition takes precedence; the target qualifier is looked at only when
            // Definition is null.
            if (simpleCondition.Definition != null)
            {
                // A null result here is not checked; the following GetMetadata call uses the
                // definition directly.
                apiPropertyDefinition = session.Objects.Get<IPropertyDefinition>(simpleCondition.Definition.ObjectId.CreateApiIdentifier(simpleCondition.Definition.TypeId));
                apiTargetQualifier = null;
            }
            else if (simpleCondition.SearchConditionTargetQualifier != null)
            {
                apiTargetQualifier = session.Objects.Get<ISearchConditionTargetQualifier>(
                    simpleCondition.SearchConditionTargetQualifier.ObjectId.CreateApiIdentifier(
                        simpleCondition.SearchConditionTargetQualifier.TypeId));
                // The property definition is taken from the qualifier itself, or from the nested
                // item when the qualifier is a wrapper; any other qualifier type throws a
                // not-found exception.
                switch (apiTargetQualifier)
                {
                    case IContractPropertySource apiContractPropertySource:
                        apiPropertyDefinition = apiContractPropertySource.GetPropertyDefinition();
                        break;
                    case INestedContractPropertySourceWrapper apiWrapper:
                        apiPropertyDefinition = apiWrapper.NestedItem.GetPropertyDefinition();
                        break;
                    default:
                        throw DataNotFoundException.PropertySource();
                }
            }
            else
            {
                // A condition must name either a definition or a target qualifier.
                throw new BadRequestException(ErrorStrings.PropertyDefinitionIdentifierEmpty);
            }

            IPropertyValueData apiPropertyValueData = null;
            var metadata = apiPropertyDefinition.GetMetadata();
            // SingleOrDefault returns null when the metadata does not list the operation, which
            // raises the invalid-operation error, and throws InvalidOperationException when the
            // operation is listed more than once.
            var apiCompareOperationMetadata =
                metadata.CompareOperationsMetadata.SingleOrDefault(x => x.Operation == simpleCondition.Operation);
            if (apiCompareOperationMetadata == null)
            {
                throw BadRequestException.InvalidComparingOperation();
            }

            // For operations whose metadata marks IsNullValue, no value is read from the request
            // and the condition is built with null value data.
            if (!apiCompareOperationMetadata.IsNullValue)
            {
                // The cases here cover more types than CreatePropValueCompatibilityCondition,
                // including boolean, color, optic, date-time, image, binary, guid and enum-bool;
                // anything else falls to the default branch and throws.
                switch (apiPropertyDefinition)
                {
                    case IStringPropertyDefinition apiStringPropertyDefinition:
                        {
                            var stringData = values.StringProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            apiPropertyValueData = apiStringPropertyDefinition.CreateStringPropertyValueData(stringData.Value);
                        }

                        break;
                    case IDoublePropertyDefinition apiDoublePropertyDefinition:
                        {
                            var doubleData = values.DoubleProperties.Value.Single(x =>
                                x.ObjectId == simpleCondition.Value.ObjectId);
                            IMeasureUnit apiMeasureUnit = null;
                            // The measure unit id is combined with the fixed MeasureUnit object
                            // type rather than a type sent in the request.
                            if (doubleData.Value.MeasureUnit != null)
                            {
                                apiMeasureUnit = session.Objects.Get<IMeasureUnit>(
                                    doubleData.Value.MeasureUnit.ObjectId.CreateApiIdentifier(
                                        IdentifiableObjectType.MeasureUnit));
                            }

                            apiPropertyValueData = AblePropertyHelper.CreateDoublePropertyValueData(
                                apiDoublePropertyDefinition,
                                doubleData,
                                apiMeasureUnit,
                                onlySaveCondition);
                        }

                        break;
                    case IBooleanPropertyDefinition apiBooleanPropertyDefinition:
                        {
                            var booleanData = values.BooleanProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // Reads the nullable boolean through .Value, so the request must carry
                            // an actual true or false.
                            apiPropertyValueData = apiBooleanPropertyDefinition.CreateBooleanPropertyValueData(booleanData.Value.Value);
                        }

                        break;
                    case IColorPropertyDefinition apiColorPropertyDefinition:
                        {
                            var colorData = values.ColorProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // Each channel is converted to int and passed as A, R, G, B; for
                            // example A=255, R=0, G=128, B=255 gives an opaque color. FromArgb
                            // throws ArgumentException for any channel outside 0 to 255.
                            apiPropertyValueData =
                                apiColorPropertyDefinition.CreateColorPropertyValueData(
                                    System.Drawing.Color.FromArgb(
                                        System.Convert.ToInt32(colorData.Value.A),
                                        System.Convert.ToInt32(colorData.Value.R),
                                        System.Convert.ToInt32(colorData.Value.G),
                                        System.Convert.ToInt32(colorData.Value.B)));
                        }

                        break;
                    case IOpticPropertyDefinition apiOpticPropertyDefinition:
                        {
                            var opticData = values.OpticProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // The six optic components are passed in the order the definition's
                            // factory takes them: ambient, diffuse, emission, shininess,
                            // specularity, transparency.
                            apiPropertyValueData = apiOpticPropertyDefinition.CreateOpticPropertyValueData(
                                    opticData.Value.Ambient,
                                    opticData.Value.Diffuse,
                                    opticData.Value.Emission,
                                    opticData.Value.Shininess,
                                    opticData.Value.Specularity,
                                    opticData.Value.Transparency);
                        }

                        break;
                    case IDateTimePropertyDefinition apiDateTimePropertyDefinition:
                        {
                            var dateTimeData = values.DateTimeProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // UseTime is passed along with the date so the definition can tell a
                            // date-only value from one with a time of day.
                            apiPropertyValueData =
                                apiDateTimePropertyDefinition.CreateDateTimePropertyValueData(
                                    dateTimeData.Value.Value,
                                    dateTimeData.Value.UseTime);
                        }

                        break;
                    case IImagePropertyDefinition apiImagePropertyDefinition:
                        {
                            var imageData = values.ImageProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);

                            // An empty or null image reference gives a condition with no value;
                            // this break leaves the switch, not a loop.
                            if (string.IsNullOrEmpty(imageData.Value))
                            {
                                apiPropertyValueData = null;
                                break;
                            }

                            byte[] fileData;
                            // Reads the per-thread field that GetSearchResult or
                            // SetFileManagerService assigned; when neither ran on this thread with
                            // a service, image conditions cannot be built and the call throws.
                            if (_fileManagerService != null)
                            {
                                // The image value is treated as a key into the file service;
                                // .Result blocks the calling thread until the bytes arrive and
                                // rethrows any failure wrapped in an AggregateException.
                                fileData = _fileManagerService.GetAsync(imageData.Value).Result;
                            }
                            else
                            {
                                throw new AppException("Сервис временных файлов не доступен");
                            }

                            apiPropertyValueData = apiImagePropertyDefinition.CreateImagePropertyValueData(
                                fileData);
                        }

                        break;
                    case IRtfPropertyDefinition apiRtfPropertyDefinition:
                        {
                            var rtfData = values.RtfProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            apiPropertyValueData = apiRtfPropertyDefinition.CreateRtfPropertyValueData(rtfData.Value);
                        }

                        break;
                    case IIntegerPropertyDefinition apiIntegerPropertyDefinition:
                        {
                            var integerData = values.IntegerProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // Reads the nullable integer through .Value, so a missing number
                            // throws InvalidOperationException, whereas the compatibility builder
                            // turns null into 0.
                            apiPropertyValueData = apiIntegerPropertyDefinition.CreateIntegerPropertyValueData(integerData.Value.Value);
                        }

                        break;
                    case IBinaryPropertyDefinition apiBinaryPropertyDefinition:
                        // No request value is read for binary properties; the condition is always
                        // built with null binary data.
                        apiPropertyValueData = apiBinaryPropertyDefinition.CreateBinaryPropertyValueData(null);
                        break;
                    case IGuidPropertyDefinition apiGuidPropertyDefinition:
                        {
                            var guidData = values.GuidProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // When only saving, a null guid leaves the value data null instead of
                            // being parsed.
                            if (onlySaveCondition && guidData.Value == null)
                            {
                                break;
                            }

                            // Guid.Parse throws FormatException for text that is not a guid, and
                            // ArgumentNullException for null outside the saving case.
                            apiPropertyValueData = apiGuidPropertyDefinition.CreateGuidPropertyValueData(
                                System.Guid.Parse(guidData.Value));
                        }

                        break;
                    case IEnumPropertyDefinition apiEnumPropertyDefinition:
                        {
                            var enumData = values.EnumProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            apiPropertyValueData = apiEnumPropertyDefinition.CreateEnumPropertyValueData(enumData.Value);
                        }

                        break;
                    case ISetPropertyDefinition apiSetPropertyDefinition:
                        {
                            var setData = values.SetProperties.Value.Single(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            // Repeated entries in the request collapse into one, as in the
                            // compatibility builder.
                            ISet<string> enumValues = new HashSet<string>();
                            foreach (var value in setData.Value)
                            {
                                enumValues.Add(value);
                            }

                            apiPropertyValueData = apiSetPropertyDefinition.CreateSetPropertyValueData(enumValues);
                        }

                        break;
                    case IEnumBoolPropertyDefinition apiEnumBoolPropertyDefinition:
                        {
                            // SingleOrDefault turns a missing value into a bad-request error
                            // naming the property, though more than one value with the same id
                            // still throws InvalidOperationException.
                            var enumBoolData =
                                values.EnumBoolProperties.Value.SingleOrDefault(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            if (enumBoolData == null)
                            {
                                throw BadRequestException.InvalidValueReference(apiEnumBoolPropertyDefinition.Name);
                            }

                            IEnumBoolItem apiEnumBoolItem = null;
                            // The first item whose value equals the request value is chosen; a
                            // value matching no item raises a wrong-value error naming the
                            // property.
                            foreach (var item in apiEnumBoolPropertyDefinition.Items)
                            {
                                if (item.Value == enumBoolData.Value)
                                {
                                    apiEnumBoolItem = item;
                                    break;
                                }
                            }

                            if (apiEnumBoolItem == null)
                            {
                                throw BadRequestException.WrongValue(apiEnumBoolPropertyDefinition.Name);
                            }

                            apiPropertyValueData = apiEnumBoolPropertyDefinition.CreateEnumBoolPropertyValueData(
                                apiEnumBoolItem);
                        }

                        break;
                    case IEnumDoublePropertyDefinition apiEnumDoublePropertyDefinition:
                        {
                            var enumDoubleData =
                                values.EnumDoubleProperties.Value.SingleOrDefault(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            if (enumDoubleData == null)
                            {
                                throw BadRequestException.InvalidValueReference(apiEnumDoublePropertyDefinition.Name);
                            }

                            IEnumDoubleItem apiEnumDoubleItem = null;
                            foreach (var item in apiEnumDoublePropertyDefinition.Items)
                            {
                                // Compared with Equals against the request value; the first equal
                                // item is used.
                                if (item.Value.Equals(enumDoubleData.Value))
                                {
                                    apiEnumDoubleItem = item;
                                    break;
                                }
                            }

                            if (apiEnumDoubleItem == null)
                            {
                                throw BadRequestException.WrongValue(apiEnumDoublePropertyDefinition.Name);
                            }

                            apiPropertyValueData =
                                apiEnumDoublePropertyDefinition.CreateEnumDoublePropertyValueData(apiEnumDoubleItem);
                        }

                        break;
                    case IEnumIntPropertyDefinition apiEnumIntPropertyDefinition:
                        {
                            var enumIntData = values.EnumIntProperties.Value.SingleOrDefault(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            if (enumIntData == null)
                            {
                                throw BadRequestException.InvalidValueReference(apiEnumIntPropertyDefinition.Name);
                            }

                            IEnumIntItem apiEnumIntItem = null;
                            foreach (var item in apiEnumIntPropertyDefinition.Items)
                            {
                                // The first item whose integer value equals the request value is
                                // used.
                                if (item.Value == enumIntData.Value)
                                {
                                    apiEnumIntItem = item;
                                    break;
                                }
                            }

                            if (apiEnumIntItem == null)
                            {
                                throw BadRequestException.WrongValue(apiEnumIntPropertyDefinition.Name);
                            }

                            apiPropertyValueData = apiEnumIntPropertyDefinition.CreateEnumIntPropertyValueData(apiEnumIntItem);
                        }

                        break;
                    case IEnumStringPropertyDefinition apiEnumStringPropertyDefinition:
                        {
                            var enumStringData = values.EnumStringProperties.Value.SingleOrDefault(x => x.ObjectId == simpleCondition.Value.ObjectId);
                            if (enumStringData == null)
                            {
                                throw BadRequestException.InvalidValueReference(apiEnumStringPropertyDefinition.Name);
                            }

                            // Unlike the other enum cases, SingleOrDefault is used over the items,
                            // so two items with the same string value throw
                            // InvalidOperationException instead of the first being chosen.
                            var apiEnumStringItem = apiEnumStringPropertyDefinition.Items
                                .SingleOrDefault(item =>
                                    item.Value == enumStringData.Value);
                            if (apiEnumStringItem == null)
                            {
                                throw BadRequestException.WrongValue(apiEnumStringPropertyDefinition.Name);
                            }

                            apiPropertyValueData =
                                apiEnumStringPropertyDefinition.CreateEnumStringPropertyValueData(apiEnumStringItem);
                        }

                        break;
                    default:
                        throw BadRequestException.IncorrectPropertyDefinitionType();
                }
            }

            // With a target qualifier the condition is built from the qualifier alone; otherwise
            // it is built from the property definition, with null for the two other arguments that
            // overload takes.
            return apiTargetQualifier != null
                ? session.Objects.CreateSimpleCondition(
                    apiTargetQualifier,
                    simpleCondition.Operation,
                    apiPropertyValueData,
                    simpleCondition.Options)
                : session.Objects.CreateSimpleCondition(
                    null,
                    apiPropertyDefinition,
                    simpleCondition.Operation,
                    apiPropertyValueData,
                    null,
                    simpleCondition.Options);
        }
    }
}
