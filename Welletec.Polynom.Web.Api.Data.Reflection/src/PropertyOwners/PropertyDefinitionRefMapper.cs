/*
 * Converts property definitions from the wrapper model into reference definitions. Map fills a
 * target that already exists. It first copies the base fields through
 * PropertyDefinitionMapper.MapBase, then the owner groups, and then the default value, which goes
 * through the container. ToPropertyDefinitionRef builds a new result instead. It checks the
 * runtime interface of the source and hands it to the matching type-specific converter, passing
 * the same container along. When the source is null, or matches none of the listed interfaces, it
 * yields null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Enums;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Table;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners
{
    /// <summary>
    /// Conversion from API.
    /// </summary>
    
    public static class PropertyDefinitionRefMapper
    {
        /// <summary>
        /// Local mapping.
        /// </summary>
        /// <param name="dest">Target object.</param>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static void Map(this IPropertyDefinition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition? source, IPropertyValueContainer container)
        {
            // A null source returns at once and leaves every field of dest as it was, including
            // any values set before the call.
            if (source == null)
            {
                return;
            }

            // The shared base fields are copied first, and only then the fields that belong to the
            // reference form.
            PropertyDefinitionMapper.MapBase(dest, source);
            // The two owner groups are converted without the container. The default value below is
            // the only member here that receives it.
            dest.OwnerBaseGroup = source.OwnerBaseGroup.ToIdentifiableObject();
            dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
            // The default value goes through ToIdentifiableObjectRef with the container. The same
            // container is also handed to each type-specific converter in ToPropertyDefinitionRef.
            dest.DefaultPropertyValue = source.DefaultPropertyValue.ToIdentifiableObjectRef(container);
        }

        /// <summary>
        /// Conversion.
        /// </summary>
        /// <param name="source">Source API object.</param>
        /// <param name="container">Container saving records to avoid recursion.</param>
        public static IPropertyDefinition? ToPropertyDefinitionRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition? source, IPropertyValueContainer container)
        {
            // The arms are tested from top to bottom and the first matching type pattern wins. A
            // source that implements more than one listed interface is therefore converted by the
            // earlier arm. A null source matches no type pattern, so it falls through to the
            // discard arm and yields null.
            IPropertyDefinition? result = source switch
            {
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBinaryPropertyDefinition binaryPropertyDefinition => binaryPropertyDefinition.ToBinaryPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBooleanPropertyDefinition booleanPropertyDefinition => booleanPropertyDefinition.ToBooleanPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IColorPropertyDefinition colorPropertyDefinition => colorPropertyDefinition.ToColorPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition doublePropertyDefinition => doublePropertyDefinition.ToDoublePropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGuidPropertyDefinition guidPropertyDefinition => guidPropertyDefinition.ToGuidPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyDefinition imagePropertyDefinition => imagePropertyDefinition.ToImagePropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntegerPropertyDefinition integerPropertyDefinition => integerPropertyDefinition.ToIntegerPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOpticPropertyDefinition opticPropertyDefinition => opticPropertyDefinition.ToOpticPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRtfPropertyDefinition rtfPropertyDefinition => rtfPropertyDefinition.ToRtfPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition setPropertyDefinition => setPropertyDefinition.ToSetPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStringPropertyDefinition stringPropertyDefinition => stringPropertyDefinition.ToStringPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDateTimePropertyDefinition timePropertyDefinition => timePropertyDefinition.ToDateTimePropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition enumPropertyDefinition => enumPropertyDefinition.ToEnumPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition enumBoolPropertyDefinition => enumBoolPropertyDefinition.ToEnumBoolPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyDefinition enumDoublePropertyDefinition => enumDoublePropertyDefinition.ToEnumDoublePropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyDefinition enumIntPropertyDefinition => enumIntPropertyDefinition.ToEnumIntPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyDefinition enumStringPropertyDefinition => enumStringPropertyDefinition.ToEnumStringPropertyDefinitionRef(container),
                Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition tablePropertyDefinition => tablePropertyDefinition.ToTablePropertyDefinitionRef(container),
                _ => null,
            };
            // Callers must be ready for null. It covers both a null source and a definition kind
            // that has no arm in the switch above.
            return result;
        }
    }
}
