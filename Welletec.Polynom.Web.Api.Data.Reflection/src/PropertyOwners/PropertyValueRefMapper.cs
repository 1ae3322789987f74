/*
 * Converts wrapper property values into client value models and records each one in a shared
 * container. ToPropertyValueRef checks the runtime interface of the source and hands it to the
 * matching typed mapper. Each typed mapper creates its model, calls Map here to fill the common
 * part, sets its own value and adds the model to container.Values. AddNullValue builds an empty
 * model for a property type and definition and adds it to a caller's list, not to the container.
 * The ToIdentifiableObjectRef overloads send property values through the same dispatch and other
 * data through ToIdentifiableObject.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using IPropertyValueContainer = Welletec.Polynom.Web.Api.Client.Interfaces.IPropertyValueContainer;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IPropertyValueModel = Welletec.Polynom.Web.Api.Client.Interfaces.IPropertyValue;
using ApiPropertyType = Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyType;
using ClientModels = Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

public static class PropertyValueRefMapper
{
    /// <summary>
    /// Every typed mapper's Map runs this step first. A null source leaves dest untouched.
    /// Otherwise MapBase fills the common fields, and the definition is stored as the reference
    /// that ToPropertyDefinitionRef builds with the same container.
    /// </summary>
    public static void Map(this IPropertyValueModel dest, IPropertyValue source, IPropertyValueContainer container)
    {
        if (source is null)
            return;
        
        dest.MapBase(source);
        dest.Definition = source.Definition.ToPropertyDefinitionRef(container);
    }
    
    public static IPropertyValueModel ToPropertyValueRef(
        this IPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;

        // The arms are tested from top to bottom, so a source that implements several of these
        // interfaces goes to the first arm that matches. A source that matches none yields null
        // and adds nothing to the container.
        IPropertyValueModel propertyValue = source switch
        {
            IBinaryPropertyValue x => x.ToBinaryPropertyValueRef(container),
            IBooleanPropertyValue x => x.ToBooleanPropertyValueRef(container),
            IColorPropertyValue x => x.ToColorPropertyValueRef(container),
            IDoublePropertyValue x => x.ToDoublePropertyValueRef(container),
            IGuidPropertyValue x => x.ToGuidPropertyValueRef(container),
            IImagePropertyValue x => x.ToImagePropertyValueRef(container),
            IIntegerPropertyValue x => x.ToIntegerPropertyValueRef(container),
            IOpticPropertyValue x => x.ToOpticPropertyValueRef(container),
            IRtfPropertyValue x => x.ToRtfPropertyValueRef(container),
            ISetPropertyValue x => x.ToSetPropertyValueRef(container),
            IStringPropertyValue x => x.ToStringPropertyValueRef(container),
            IDateTimePropertyValue x => x.ToDateTimePropertyValueRef(container),
            IEnumPropertyValue x => x.ToEnumPropertyValueRef(container),
            IEnumBoolPropertyValue x => x.ToEnumBoolPropertyValueRef(container),
            IEnumDoublePropertyValue x => x.ToEnumDoublePropertyValueRef(container),
            IEnumIntPropertyValue x => x.ToEnumIntPropertyValueRef(container),
            IEnumStringPropertyValue x => x.ToEnumStringPropertyValueRef(container),
            ITablePropertyValue x => x.ToTablePropertyValueRef(container),
            _ => null
        };

        // Each typed mapper has already added its result to the container.
        return propertyValue;
    }
    
    /// <summary>
    /// Adds an empty value of the given property type for the definition, so a cell with no value
    /// still appears among the values. A type with no value model adds nothing.
    /// </summary>
    public static void AddNullValue(
        this Welletec.Polynom.Web.Api.Client.Interfaces.IAblePropertyValues values,
        ApiPropertyType type,
        IIdentifiableObject definition)
    {
        IPropertyValueModel value = type switch
        {
            ApiPropertyType.String => new ClientModels.StringPropertyValue(),
            ApiPropertyType.Double => new ClientModels.DoublePropertyValue(),
            ApiPropertyType.Boolean => new ClientModels.BooleanPropertyValue(),
            ApiPropertyType.Color => new ClientModels.ColorPropertyValue(),
            ApiPropertyType.Optic => new ClientModels.OpticPropertyValue(),
            ApiPropertyType.DateTime => new ClientModels.DateTimePropertyValue(),
            ApiPropertyType.Image => new ClientModels.ImagePropertyValue(),
            ApiPropertyType.Rtf => new ClientModels.RtfPropertyValue(),
            ApiPropertyType.Enum => new ClientModels.EnumPropertyValue(),
            ApiPropertyType.Set => new ClientModels.SetPropertyValue(),
            ApiPropertyType.Integer => new ClientModels.IntegerPropertyValue(),
            ApiPropertyType.Binary => new ClientModels.BinaryPropertyValue(),
            ApiPropertyType.Guid => new ClientModels.GuidPropertyValue(),
            ApiPropertyType.EnumBool => new ClientModels.EnumBoolPropertyValue(),
            ApiPropertyType.EnumDouble => new ClientModels.EnumDoublePropertyValue(),
            ApiPropertyType.EnumInt => new ClientModels.EnumIntPropertyValue(),
            ApiPropertyType.EnumString => new ClientModels.EnumStringPropertyValue(),
            ApiPropertyType.Table => new ClientModels.TablePropertyValue(),
            _ => null
        };

        if (value is null)
            return;

        value.Definition = definition;
        // The cast keeps the underlying number, so it names the same type only while the API and
        // client PropertyType enums number their members alike. For example, the member with value
        // 3 in one becomes the member with value 3 in the other.
        value.Type = (Welletec.Polynom.Web.Api.Client.Enums.PropertyType)type;
        // The empty model carries only its definition and type and goes into the list that was
        // passed in.
        values.Add(value);
    }

    /// <summary>
    /// Property values go through ToPropertyValueRef, which also records the new model in the
    /// container. Any other data is converted by ToIdentifiableObject, which is not given the
    /// container.
    /// </summary>
    public static IIdentifiableObject ToIdentifiableObjectRef(
        this IPropertyValueData source,
        IPropertyValueContainer container)
    {
        return source switch
        {
            IPropertyValue x => x.ToPropertyValueRef(container),
            _ => source.ToIdentifiableObject()
        };
    }
        
    /// <summary>
    /// This overload is for a source already typed as IPropertyValue. A null source gives null;
    /// otherwise it returns the same model, with the same container entry, that ToPropertyValueRef
    /// produces.
    /// </summary>
    public static IIdentifiableObject ToIdentifiableObjectRef(
        this IPropertyValue source,
        IPropertyValueContainer container)
    {
        if (source is null)
            return null;

        return source.ToPropertyValueRef(container);
    }
}
