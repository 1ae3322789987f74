/*
 * Converts the typed property values of the client-side containers into the engine's
 * IPropertyValueData, and throws for read-only properties. ProcessReadonlyProperties does the
 * read-only check on its own. The two GetPropertyValueDataAsync overloads, one for the request
 * container and one for the response container, pick the typed list that matches the definition's
 * kind. From that list they take the single entry whose ObjectId equals the given id. Double
 * entries from both overloads pass through the private CreateDoublePropertyValueData, which checks
 * the fields each mode requires. Image and binary entries hold a stored file name that is loaded
 * through the file manager service; GetTemporaryFileName reads that name without loading the file.
 */
using System.Drawing;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;
using ClientDoublePropertyMode = Welletec.Polynom.Web.Api.Client.Enums.DoublePropertyMode;
using DoublePropertyMode = Welletec.Polynom.Wrapper.FullMdm.Enums.DoublePropertyMode;
using IAblePropertyValues = Welletec.Polynom.Web.Api.Client.Interfaces.IAblePropertyValues;
using IAblePropertyValuesRequest = Welletec.Polynom.Web.Api.Client.Interfaces.IAblePropertyValuesRequest;
using IDoublePropertyValue = Welletec.Polynom.Web.Api.Client.Interfaces.IDoublePropertyValue;
using IDoublePropertyValueRequest = Welletec.Polynom.Web.Api.Client.Interfaces.IDoublePropertyValueRequest;
using IDoubleValue = Welletec.Polynom.Web.Api.Client.Interfaces.IDoubleValue;

namespace Welletec.Polynom.Web.Api.Data.Sources.Common
{
    /// <summary>
    /// Turns the typed property values of a request into the engine's value data and guards
    /// read-only properties.
    /// </summary>
    public static class AblePropertyHelper
    {
        /// <summary>
        /// Throws when the property of the definition is read-only in the given concept, or, with
        /// no concept given, in any contract of the owner that holds the definition.
        /// </summary>
        public static void ProcessReadonlyProperties(ISession session, IPropertyOwner propertyOwner,
            IPropertyDefinition propertyDefinition, IConcept? concept)
        {
            // With a concept given, only that concept is checked. Otherwise every contract of the
            // owner that is an IConcept is checked, and OfType drops the other contracts.
            var concepts = concept != null
                ? new[] { concept }
                : propertyOwner.AllContracts.OfType<IConcept>().ToArray();
            // The first concept reporting a read-only source stops the loop by throwing. An owner
            // with no concept contracts gives an empty array, and nothing is thrown.
            foreach (var apiConcept in concepts)
            {
                // A concept that returns no source for the definition is passed over.
                var source = apiConcept.GetConceptPropertySource(propertyDefinition);
                if (source != null && source.IsReadOnly)
                {
                    // The error carries the definition's name.
                    throw BadRequestException.WrongValue(propertyDefinition.Name);
                }
            }
        }

        /// <summary>
        /// Builds the value data for the definition from the request entry with the given id. No
        /// id means no value: null is returned.
        /// </summary>
        public static async Task<IPropertyValueData?> GetPropertyValueDataAsync(ISession session,
            IFileManagerService fileManagerService, IAblePropertyValuesRequest values,
            IPropertyDefinition propertyDefinition, int? propertyValueId)
        {
            // A null id returns null before any container list is read, so such a call never
            // touches the lists.
            if (propertyValueId == null)
            {
                return null;
            }

            // Cases are matched by the runtime interface of the definition, and the first matching
            // case wins. Each case reads the Value of its typed list and uses Single, which throws
            // when no entry or more than one entry has the id. The id must therefore appear
            // exactly once in the list of the matching kind.
            switch (propertyDefinition)
            {
                // String values are passed through as given, including null. This kind, like rtf,
                // plain enum and set, has no null check returning null.
                case IStringPropertyDefinition definition:
                    return definition.CreateStringPropertyValueData(
                        values.StringProperties.Value.Single(x => x.ObjectId == propertyValueId).Value);
                case IDoublePropertyDefinition definition:
                    {
                        // The whole entry is passed on, not just its value, and the public double
                        // overload unwraps it.
                        var data = values.DoubleProperties.Value.Single(x => x.ObjectId == propertyValueId);
                        IMeasureUnit? measureUnit = null;
                        // The unit is looked up only when the entry names one. If the value or the
                        // unit is missing, the unit stays null and the creator receives none.
                        if (data.Value?.MeasureUnit != null)
                        {
                            // The unit is fetched from the session by the identifier built from
                            // the client's ObjectId and TypeId.
                            measureUnit = session.Objects.Get<IMeasureUnit>(
                                data.Value.MeasureUnit.ObjectId.CreateApiIdentifier(data.Value.MeasureUnit.TypeId));
                        }

                        // onlySaveCondition is false here, so a missing number or range bound
                        // throws Required instead of yielding null.
                        return CreateDoublePropertyValueData(definition, data, measureUnit, false);
                    }
                case IBooleanPropertyDefinition definition:
                    {
                        var value = values.BooleanProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        // A null boolean means no value and yields null; otherwise the nullable is
                        // unwrapped.
                        return value == null ? null : definition.CreateBooleanPropertyValueData(value.Value);
                    }
                case IColorPropertyDefinition definition:
                    {
                        var value = values.ColorProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        // Color.FromArgb takes alpha first, so the client's A, R, G, B go in that
                        // order; for example A=255, R=0, G=128, B=255 gives an opaque colour. Each
                        // component must lie in 0 to 255, or FromArgb throws ArgumentException.
                        return value == null ? null : definition.CreateColorPropertyValueData(Color.FromArgb(value.A, value.R, value.G, value.B));
                    }
                case IOpticPropertyDefinition definition:
                    {
                        var value = values.OpticProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        // The six optic components are passed by position, so their order here
                        // must follow the creator's parameter order.
                        return value == null
                            ? null
                            : definition.CreateOpticPropertyValueData(value.Ambient, value.Diffuse, value.Emission,
                                value.Shininess, value.Specularity, value.Transparency);
                    }
                case IDateTimePropertyDefinition definition:
                    {
                        var value = values.DateTimeProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        // The entry's UseTime flag is passed along with the moment itself.
                        return value == null ? null : definition.CreateDateTimePropertyValueData(value.Value, value.UseTime);
                    }
                case IImagePropertyDefinition definition:
                    {
                        // Image entries hold a file name rather than content. A null or empty name
                        // yields null; any other name is loaded through the file manager, and the
                        // loaded result goes to the creator.
                        var fileName = values.ImageProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return string.IsNullOrEmpty(fileName)
                            ? null
                            : definition.CreateImagePropertyValueData(await fileManagerService.GetAsync(fileName));
                    }
                case IBinaryPropertyDefinition definition:
                    {
                        // Binary entries follow the same file-name path as images.
                        var fileName = values.BinaryProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return string.IsNullOrEmpty(fileName)
                            ? null
                            : definition.CreateBinaryPropertyValueData(await fileManagerService.GetAsync(fileName));
                    }
                // Rtf text is passed through without a null check, as strings are.
                case IRtfPropertyDefinition definition:
                    return definition.CreateRtfPropertyValueData(
                        values.RtfProperties.Value.Single(x => x.ObjectId == propertyValueId).Value);
                case IIntegerPropertyDefinition definition:
                    {
                        // A null integer yields null; otherwise the nullable is unwrapped.
                        var value = values.IntegerProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null ? null : definition.CreateIntegerPropertyValueData(value.Value);
                    }
                case IGuidPropertyDefinition definition:
                    {
                        // Guid entries are strings, and a null or empty string means no value.
                        var value = values.GuidProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        if (string.IsNullOrEmpty(value))
                        {
                            return null;
                        }

                        // Any other text must parse as a Guid; for example, "not-a-guid" fails
                        // TryParse and raises WrongValue naming the definition.
                        if (!Guid.TryParse(value, out var guid))
                        {
                            throw BadRequestException.WrongValue(propertyDefinition.Name);
                        }

                        return definition.CreateGuidPropertyValueData(guid);
                    }
                // Plain enum values are passed as given, without a null check.
                case IEnumPropertyDefinition definition:
                    return definition.CreateEnumPropertyValueData(
                        values.EnumProperties.Value.Single(x => x.ObjectId == propertyValueId).Value);
                // The list is copied into a HashSet, so repeated strings collapse: ["a","a","b"]
                // becomes {"a","b"}.
                case ISetPropertyDefinition definition:
                    return definition.CreateSetPropertyValueData(
                        new HashSet<string>(values.SetProperties.Value.Single(x => x.ObjectId == propertyValueId).Value));
                case IEnumBoolPropertyDefinition definition:
                    {
                        // For the typed enum kinds, the client value must equal exactly one item
                        // of the definition. Single throws when none or several items match. The
                        // matched item object, not the raw value, goes to the creator.
                        var value = values.EnumBoolProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumBoolPropertyValueData(definition.Items.Single(item => item.Value == value.Value));
                    }
                case IEnumDoublePropertyDefinition definition:
                    {
                        // Items match through double Equals, which needs exact equality; for
                        // example, 0.1+0.2 gives 0.30000000000000004, which does not match an item
                        // of 0.3.
                        var value = values.EnumDoubleProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumDoublePropertyValueData(definition.Items.Single(item => item.Value.Equals(value.Value)));
                    }
                case IEnumIntPropertyDefinition definition:
                    {
                        // Integer enum items are matched by == on the unwrapped value.
                        var value = values.EnumIntProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumIntPropertyValueData(definition.Items.Single(item => item.Value == value.Value));
                    }
                case IEnumStringPropertyDefinition definition:
                    {
                        // In the request container, the entry's value is compared directly with
                        // each item's Value.
                        var value = values.EnumStringProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumStringPropertyValueData(definition.Items.Single(item => item.Value == value));
                    }
                // Any other definition kind is refused with IncorrectPropertyDefinitionType.
                default:
                    throw BadRequestException.IncorrectPropertyDefinitionType();
            }
        }

        /// <summary>
        /// Builds the value data for the definition from the property value with the given id, as
        /// read back from the server. No id means no value: null is returned.
        /// </summary>
        public static async Task<IPropertyValueData?> GetPropertyValueDataAsync(ISession session,
            IFileManagerService fileManagerService, IAblePropertyValues values,
            IPropertyDefinition propertyDefinition, int? propertyValueId)
        {
            if (propertyValueId == null)
            {
                return null;
            }

            // Follows the request overload case by case, over the response-side container. The
            // enum-string case is the only one that reads the entry's value differently.
            switch (propertyDefinition)
            {
                case IStringPropertyDefinition definition:
                    return definition.CreateStringPropertyValueData(
                        values.StringProperties.Value.Single(x => x.ObjectId == propertyValueId).Value);
                case IDoublePropertyDefinition definition:
                    {
                        var data = values.DoubleProperties.Value.Single(x => x.ObjectId == propertyValueId);
                        IMeasureUnit? measureUnit = null;
                        if (data.Value?.MeasureUnit != null)
                        {
                            measureUnit = session.Objects.Get<IMeasureUnit>(
                                data.Value.MeasureUnit.ObjectId.CreateApiIdentifier(data.Value.MeasureUnit.TypeId));
                        }

                        // Passing the entry picks the public double overload that matches its
                        // type; both unwrap its value the same way, with onlySaveCondition false.
                        return CreateDoublePropertyValueData(definition, data, measureUnit, false);
                    }
                case IBooleanPropertyDefinition definition:
                    {
                        var value = values.BooleanProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null ? null : definition.CreateBooleanPropertyValueData(value.Value);
                    }
                case IColorPropertyDefinition definition:
                    {
                        var value = values.ColorProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null ? null : definition.CreateColorPropertyValueData(Color.FromArgb(value.A, value.R, value.G, value.B));
                    }
                case IOpticPropertyDefinition definition:
                    {
                        var value = values.OpticProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateOpticPropertyValueData(value.Ambient, value.Diffuse, value.Emission,
                                value.Shininess, value.Specularity, value.Transparency);
                    }
                case IDateTimePropertyDefinition definition:
                    {
                        var value = values.DateTimeProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null ? null : definition.CreateDateTimePropertyValueData(value.Value, value.UseTime);
                    }
                case IImagePropertyDefinition definition:
                    {
                        var fileName = values.ImageProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        // As in the request overload, the file is loaded only for a non-empty
                        // name.
                        return string.IsNullOrEmpty(fileName)
                            ? null
                            : definition.CreateImagePropertyValueData(await fileManagerService.GetAsync(fileName));
                    }
                case IBinaryPropertyDefinition definition:
                    {
                        var fileName = values.BinaryProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return string.IsNullOrEmpty(fileName)
                            ? null
                            : definition.CreateBinaryPropertyValueData(await fileManagerService.GetAsync(fileName));
                    }
                case IRtfPropertyDefinition definition:
                    return definition.CreateRtfPropertyValueData(
                        values.RtfProperties.Value.Single(x => x.ObjectId == propertyValueId).Value);
                case IIntegerPropertyDefinition definition:
                    {
                        var value = values.IntegerProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null ? null : definition.CreateIntegerPropertyValueData(value.Value);
                    }
                case IGuidPropertyDefinition definition:
                    {
                        var value = values.GuidProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        if (string.IsNullOrEmpty(value))
                        {
                            return null;
                        }

                        if (!Guid.TryParse(value, out var guid))
                        {
                            throw BadRequestException.WrongValue(propertyDefinition.Name);
                        }

                        return definition.CreateGuidPropertyValueData(guid);
                    }
                case IEnumPropertyDefinition definition:
                    return definition.CreateEnumPropertyValueData(
                        values.EnumProperties.Value.Single(x => x.ObjectId == propertyValueId).Value);
                case ISetPropertyDefinition definition:
                    return definition.CreateSetPropertyValueData(
                        new HashSet<string>(values.SetProperties.Value.Single(x => x.ObjectId == propertyValueId).Value));
                case IEnumBoolPropertyDefinition definition:
                    {
                        var value = values.EnumBoolProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumBoolPropertyValueData(definition.Items.Single(item => item.Value == value.Value));
                    }
                case IEnumDoublePropertyDefinition definition:
                    {
                        var value = values.EnumDoubleProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumDoublePropertyValueData(definition.Items.Single(item => item.Value.Equals(value.Value)));
                    }
                case IEnumIntPropertyDefinition definition:
                    {
                        var value = values.EnumIntProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumIntPropertyValueData(definition.Items.Single(item => item.Value == value.Value));
                    }
                // Here the entry's inner Value, not the entry value itself, is compared with each
                // item's Value.
                case IEnumStringPropertyDefinition definition:
                    {
                        var value = values.EnumStringProperties.Value.Single(x => x.ObjectId == propertyValueId).Value;
                        return value == null
                            ? null
                            : definition.CreateEnumStringPropertyValueData(definition.Items.Single(item => item.Value == value.Value));
                    }
                // Unknown definition kinds are refused as in the request overload.
                default:
                    throw BadRequestException.IncorrectPropertyDefinitionType();
            }
        }

        /// <summary>
        /// Builds double value data in the request's mode. A missing number is an error, unless
        /// only a condition is being saved: then null is returned.
        /// </summary>
        public static IDoublePropertyValueData? CreateDoublePropertyValueData(IDoublePropertyDefinition definition,
            IDoublePropertyValueRequest? data, IMeasureUnit? measureUnit, bool onlySaveCondition) =>
            CreateDoublePropertyValueData(definition, data?.Value, measureUnit, onlySaveCondition);

        /// <summary>
        /// Builds double value data from a property value given in place of a request entry.
        /// </summary>
        public static IDoublePropertyValueData? CreateDoublePropertyValueData(IDoublePropertyDefinition definition,
            IDoublePropertyValue? data, IMeasureUnit? measureUnit, bool onlySaveCondition) =>
            CreateDoublePropertyValueData(definition, data?.Value, measureUnit, onlySaveCondition);

        /// <summary>
        /// Shared by both public overloads once they have unwrapped their entry. Every
        /// missing-field branch returns null when only a condition is saved, and throws Required
        /// otherwise.
        /// </summary>
        private static IDoublePropertyValueData? CreateDoublePropertyValueData(IDoublePropertyDefinition definition,
            IDoubleValue? value, IMeasureUnit? measureUnit, bool onlySaveCondition)
        {
            // No value at all follows the same rule; for example, a null value with
            // onlySaveCondition true returns null, and with false it throws Required.
            if (value == null)
            {
                return onlySaveCondition ? null : throw new BadRequestException(ErrorStrings.Required);
            }

            // Each mode needs its own fields, and the bounds or tolerances of other modes are
            // ignored.
            switch (value.Mode)
            {
                case ClientDoublePropertyMode.Range:
                    // Range needs both bounds; for example, MinValue=2 with MaxValue null throws
                    // Required unless only a condition is saved.
                    if (value.MinValue == null || value.MaxValue == null)
                    {
                        return onlySaveCondition ? null : throw new BadRequestException(ErrorStrings.Required);
                    }

                    // With MinValue=2 and MaxValue=5, range data 2 to 5 is built, with no check
                    // here that the minimum is below the maximum.
                    return definition.CreateDoublePropertyValueData(value.MinValue.Value, value.MaxValue.Value, measureUnit);
                case ClientDoublePropertyMode.Tolerance:
                    // Tolerance needs only the nominal number.
                    if (value.Value == null)
                    {
                        return onlySaveCondition ? null : throw new BadRequestException(ErrorStrings.Required);
                    }

                    // A missing tolerance counts as 0, so Value=10, LowerTolerance=0.5 and no
                    // upper tolerance gives 10 with tolerances 0.5 and 0.
                    return definition.CreateDoublePropertyValueData(value.Value.Value, value.LowerTolerance ?? 0,
                        value.UpperTolerance ?? 0, measureUnit);
                case ClientDoublePropertyMode.NumberInRange:
                    // NumberInRange needs the number and both bounds.
                    if (value.Value == null || value.MinValue == null || value.MaxValue == null)
                    {
                        return onlySaveCondition ? null : throw new BadRequestException(ErrorStrings.Required);
                    }

                    // The engine mode is passed explicitly here, while Range and Tolerance are
                    // told apart by which creator overload is called.
                    return definition.CreateDoublePropertyValueData(DoublePropertyMode.NumberInRange, value.Value.Value,
                        value.MinValue.Value, value.MaxValue.Value, measureUnit);
                default:
                    // Any other mode, including a plain number, needs only Value.
                    if (value.Value == null)
                    {
                        return onlySaveCondition ? null : throw new BadRequestException(ErrorStrings.Required);
                    }

                    // Bounds and tolerances of the entry are ignored for a plain number.
                    return definition.CreateDoublePropertyValueData(value.Value.Value, measureUnit);
            }
        }

        /// <summary>
        /// The name under which an uploaded image or file of the request was stored, or null.
        /// </summary>
        public static string? GetTemporaryFileName(IAblePropertyValuesRequest values, IdentifiableObjectType? typeId,
            int? propertyValueId)
        {
            // A null id returns null before any container is read.
            if (propertyValueId == null)
            {
                return null;
            }

            // The object type picks the container: image types read ImageProperties, and file and
            // binary types read BinaryProperties. Any other type, including a null type, yields
            // null. FirstOrDefault with ?. returns null when the list is null, when no entry has
            // the id, or when the entry has no name. A duplicate id gives the first entry's name,
            // whereas GetPropertyValueDataAsync throws in that case.
            return typeId switch
            {
                IdentifiableObjectType.Image or IdentifiableObjectType.ImagePropertyDefinition =>
                    values.ImageProperties.Value?.FirstOrDefault(x => x.ObjectId == propertyValueId)?.Value,
                IdentifiableObjectType.FileDataProperty or IdentifiableObjectType.FilePropertyDefinition
                    or IdentifiableObjectType.BinaryPropertyDefinition =>
                    values.BinaryProperties.Value?.FirstOrDefault(x => x.ObjectId == propertyValueId)?.Value,
                _ => null,
            };
        }
    }
}
