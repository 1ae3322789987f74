/*
 * Builds simple search conditions and translates integer comparison operation and option codes
 * between two numbering schemes, picking the converter by the property's data type. Both
 * CreateSimpleCondition overloads get a wrapper condition from the search package registry reached
 * through the injected IFullMdmRegistry. They set its operation and options, wrap it with the
 * registry's factory and then assign the value data. GetOperation and GetOptions turn wrapper
 * codes back into caller-side codes, while SetOperation and SetOptions go the other way. Every
 * translation first maps PropertyDefinitionType to PropertyType, then dispatches in one of four
 * parallel switches.
 */
using System;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using WrapperSimpleCondition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
	/// <summary>
	/// Holds no state apart from the registry, so the same instance can translate codes for any
	/// number of conditions.
	/// </summary>
	internal sealed class ConditionRegistry : IConditionRegistry
	{
		/// <summary>
		/// Gives access both to the search package registry that creates wrapper conditions and to
		/// the factory that wraps them into this layer's ISimpleCondition.
		/// </summary>
		private readonly IFullMdmRegistry _registry;

		public ConditionRegistry(IFullMdmRegistry registry)
		{
			_registry = registry;
		}

		/// <summary>
		/// Both contract and definition are read through their Wrapper* members; a null contract is
		/// allowed and picks the overloads without a contract, but definition must not be null. The
		/// operation and options arrive as caller-side codes and are stored on the wrapper
		/// condition in its own numbering.
		/// </summary>
		public ISimpleCondition CreateSimpleCondition(IContract contract,
			IPropertyDefinition definition, int operation, IPropertyValueData data,
			ILinkDefinitionEnd linkDefinitionEnd = null, int options = 0, Guid? id = null,
			ObjectStorageType storageType = ObjectStorageType.Transient)
		{
			// Reached through the registry on every call rather than cached, so it is whatever the
			// registry currently exposes.
			var searchPackageRegistry = _registry.PropertiesModelRegistry.SearchPackageRegistry;
			// The storage type defaults to Transient and is converted to the wrapper's own storage
			// type before any creation call.
			var coreStorageType = EnumConverter.FromObjectStorageType(storageType);
			WrapperSimpleCondition wrapperSimpleCondition;
			// Four creation paths come from two choices: with or without a contract, and with an
			// explicit id when id.HasId() is true or letting the registry pick one otherwise.
			if (contract != null)
				wrapperSimpleCondition = id.HasId()
					? searchPackageRegistry.CreateSimpleCondition(id.Value, contract.WrapperContract,
						definition.WrapperPropertyDefinition, coreStorageType)
					: searchPackageRegistry.CreateSimpleCondition(contract.WrapperContract,
						definition.WrapperPropertyDefinition, coreStorageType);
			else
				wrapperSimpleCondition = id.HasId()
					? searchPackageRegistry.CreateSimpleCondition(id.Value, definition.WrapperPropertyDefinition,
						coreStorageType)
					: searchPackageRegistry.CreateSimpleCondition(definition.WrapperPropertyDefinition,
						coreStorageType);

			// The type comes from the definition the caller passed; an Int definition, for
			// example, becomes PropertyType.Integer and selects the Integer converters below.
			var propertyType = ConvertPropertyType(definition.WrapperPropertyDefinition.Type);

			// Operation and options are written before the factory wrap, so the wrapped condition
			// is created with its comparison already set.
			wrapperSimpleCondition.Operation = FromCompareOperation(operation, propertyType);
			wrapperSimpleCondition.Options = FromCompareOptions(options, propertyType);

			// From here on the method works on the wrapped condition, which is also the value it
			// returns.
			var simpleCondition = _registry.Factory.CreateSimpleCondition(wrapperSimpleCondition);
			// The value is assigned only after wrapping, because the call takes the wrapped
			// condition as its target and uses that condition's own definition.
			simpleCondition.Definition.AssignPropertyValue(simpleCondition, null, data);

			return simpleCondition;
		}

		/// <summary>
		/// Differs from the other overload in that the qualifier, not a contract and definition
		/// pair, determines what the condition targets. The property type is therefore known only
		/// after the wrapper condition exists.
		/// </summary>
		public ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier searchConditionTargetQualifier,
			int operation,
			IPropertyValueData data, int options = 0, Guid? id = null,
			ObjectStorageType storageType = ObjectStorageType.Transient)
		{
			var searchPackageRegistry = _registry.PropertiesModelRegistry.SearchPackageRegistry;
			var coreStorageType = EnumConverter.FromObjectStorageType(storageType);
			// Same id rule as the other overload: an id is passed on only when id.HasId() is true.
			var wrapperSimpleCondition = id.HasId()
				? searchPackageRegistry.CreateSimpleCondition(id.Value,
					searchConditionTargetQualifier.WrapperSearchConditionTargetQualifier, coreStorageType)
				: searchPackageRegistry.CreateSimpleCondition(
					searchConditionTargetQualifier.WrapperSearchConditionTargetQualifier, coreStorageType);

			// Read from the created condition's Definition, since no definition is passed in; this
			// step must follow creation.
			var propertyType = ConvertPropertyType(wrapperSimpleCondition.Definition.Type);

			wrapperSimpleCondition.Operation = FromCompareOperation(operation, propertyType);
			wrapperSimpleCondition.Options = FromCompareOptions(options, propertyType);

			// Same wrap-then-assign order as the first overload.
			var simpleCondition = _registry.Factory.CreateSimpleCondition(wrapperSimpleCondition);
			simpleCondition.Definition.AssignPropertyValue(simpleCondition, null, data);
			return simpleCondition;
		}

		/// <summary>
		/// Converts the stored wrapper operation into the caller-side code for the condition's
		/// current property type.
		/// </summary>
		public int GetOperation(WrapperSimpleCondition wrapperSimpleCondition)
		{
			var propertyType = ConvertPropertyType(wrapperSimpleCondition.Definition.Type);
			return ToCompareOperation(wrapperSimpleCondition.Operation, propertyType);
		}

		/// <summary>
		/// Only computes the wrapper code for value and returns it; the condition itself is not
		/// modified here, so a caller that wants the change must store the result.
		/// </summary>
		public int SetOperation(WrapperSimpleCondition wrapperSimpleCondition, int value)
		{
			var propertyType = ConvertPropertyType(wrapperSimpleCondition.Definition.Type);
			return FromCompareOperation(value, propertyType);
		}

		/// <summary>
		/// Options counterpart of GetOperation, using the same property-type dispatch.
		/// </summary>
		public int GetOptions(WrapperSimpleCondition wrapperSimpleCondition)
		{
			var propertyType = ConvertPropertyType(wrapperSimpleCondition.Definition.Type);
			return ToCompareOptions(wrapperSimpleCondition.Options, propertyType);
		}

		/// <summary>
		/// Like SetOperation, this returns the converted options without writing them to the
		/// condition.
		/// </summary>
		public int SetOptions(WrapperSimpleCondition wrapperSimpleCondition, int value)
		{
			var propertyType = ConvertPropertyType(wrapperSimpleCondition.Definition.Type);
			return FromCompareOptions(value, propertyType);
		}

		/// <summary>
		/// The int is cast to the wrapper enum for the property type and converted to the matching
		/// caller-side enum. String and Rtf both read the string-based options enum.
		/// </summary>
		private int ToCompareOptions(int options, PropertyType propertyType)
		{
			switch (propertyType)
			{
				case PropertyType.Double:
					return (int)EnumConverter.ToDoubleCompareOptions((DoubleComparisonOptions)options);
				case PropertyType.String:
					return (int)EnumConverter.ToStringCompareOptions((StringBasedComparisonOptions)options);
				case PropertyType.Boolean:
					return (int)EnumConverter.ToBooleanCompareOptions((BooleanComparisonOptions)options);
				case PropertyType.Color:
					return (int)EnumConverter.ToColorCompareOptions((ColorComparisonOptions)options);
				case PropertyType.Optic:
					return (int)EnumConverter.ToOpticCompareOptions((OpticalComparisonOptions)options);
				case PropertyType.DateTime:
					return (int)EnumConverter.ToDateTimeCompareOptions((DateTimeComparisonOptions)options);
				case PropertyType.Image:
					return (int)EnumConverter.ToImageCompareOptions((ImageComparisonOptions)options);
				case PropertyType.Rtf:
					return (int)EnumConverter.ToRtfCompareOptions((StringBasedComparisonOptions)options);
				case PropertyType.Enum:
					return (int)EnumConverter.ToEnumCompareOptions((EnumComparisonOptions)options);
				case PropertyType.Set:
					return (int)EnumConverter.ToSetCompareOptions((SetComparisonOptions)options);
				case PropertyType.Integer:
					return (int)EnumConverter.ToIntegerCompareOptions((IntegerComparisonOptions)options);
				case PropertyType.Binary:
					return (int)EnumConverter.ToBinaryCompareOptions((BinaryComparisonOptions)options);
				case PropertyType.Guid:
					return (int)EnumConverter.ToGuidCompareOptions((GuidComparisonOptions)options);
				case PropertyType.EnumBool:
					return (int)EnumConverter.ToEnumBoolCompareOptions((EnumBoolComparisonOptions)options);
				case PropertyType.EnumDouble:
					return (int)EnumConverter.ToEnumDoubleCompareOptions((EnumDoubleComparisonOptions)options);
				case PropertyType.EnumInt:
					return (int)EnumConverter.ToEnumIntCompareOptions((EnumIntComparisonOptions)options);
				case PropertyType.EnumString:
					return (int)EnumConverter.ToEnumStringCompareOptions((EnumStringComparisonOptions)options);
				// Untyped properties have no converter, so the code passes through unchanged;
				// options 0 stays 0.
				case PropertyType.Null:
					return options;
				// Reached for PropertyType.Table, which ConvertPropertyType can return but no
				// switch handles, so any Table-typed condition throws here.
				default:
					throw new ArgumentOutOfRangeException("propertyType");
			}
		}

		/// <summary>
		/// Inverse direction of FromCompareOperation, from wrapper codes to caller-side codes.
		/// String and Rtf again share the string-based wrapper enum.
		/// </summary>
		private int ToCompareOperation(int operation, PropertyType propertyType)
		{
			switch (propertyType)
			{
				case PropertyType.Double:
					return (int)EnumConverter.ToDoubleCompareOperation((DoubleComparisonOperation)operation);
				case PropertyType.String:
					return (int)EnumConverter.ToStringCompareOperation((StringBasedComparisonOperation)operation);
				case PropertyType.Boolean:
					return (int)EnumConverter.ToBooleanCompareOperation((BooleanComparisonOperation)operation);
				case PropertyType.Color:
					return (int)EnumConverter.ToColorCompareOperation((ColorComparisonOperation)operation);
				case PropertyType.Optic:
					return (int)EnumConverter.ToOpticCompareOperation((OpticalComparisonOperation)operation);
				case PropertyType.DateTime:
					return (int)EnumConverter.ToDateTimeCompareOperation((DateTimeComparisonOperation)operation);
				case PropertyType.Image:
					return (int)EnumConverter.ToImageCompareOperation((ImageComparisonOperation)operation);
				case PropertyType.Rtf:
					return (int)EnumConverter.ToRtfCompareOperation((StringBasedComparisonOperation)operation);
				case PropertyType.Enum:
					return (int)EnumConverter.ToEnumCompareOperation((EnumComparisonOperation)operation);
				case PropertyType.Set:
					return (int)EnumConverter.ToSetCompareOperation((SetComparisonOperation)operation);
				case PropertyType.Integer:
					return (int)EnumConverter.ToIntegerCompareOperation((IntegerComparisonOperation)operation);
				case PropertyType.Binary:
					return (int)EnumConverter.ToBinaryCompareOperation((BinaryComparisonOperation)operation);
				case PropertyType.Guid:
					return (int)EnumConverter.ToGuidCompareOperation((GuidComparisonOperation)operation);
				case PropertyType.EnumBool:
					return (int)EnumConverter.ToEnumBoolCompareOperation((EnumBoolComparisonOperation)operation);
				case PropertyType.EnumDouble:
					return (int)EnumConverter.ToEnumDoubleCompareOperation((EnumDoubleComparisonOperation)operation);
				case PropertyType.EnumInt:
					return (int)EnumConverter.ToEnumIntCompareOperation((EnumIntComparisonOperation)operation);
				case PropertyType.EnumString:
					return (int)EnumConverter.ToEnumStringCompareOperation((EnumStringComparisonOperation)operation);
				case PropertyType.Null:
					return operation;
				default:
					throw new ArgumentOutOfRangeException("propertyType");
			}
		}

		/// <summary>
		/// For an Integer property, an apiOperation of n is cast to IntegerCompareOperation, passed
		/// to FromIntegerCompareOperation, and the resulting wrapper enum is returned as an int.
		/// </summary>
		private int FromCompareOperation(int apiOperation, PropertyType propertyType)
		{
			switch (propertyType)
			{
				case PropertyType.Double:
					return (int)EnumConverter.FromDoubleCompareOperation((DoubleCompareOperation)apiOperation);
				case PropertyType.String:
					return (int)EnumConverter.FromStringCompareOperation((StringCompareOperation)apiOperation);
				case PropertyType.Boolean:
					return (int)EnumConverter.FromBooleanCompareOperation((BooleanCompareOperation)apiOperation);
				case PropertyType.Color:
					return (int)EnumConverter.FromColorCompareOperation((ColorCompareOperation)apiOperation);
				case PropertyType.Optic:
					return (int)EnumConverter.FromOpticCompareOperation((OpticCompareOperation)apiOperation);
				case PropertyType.DateTime:
					return (int)EnumConverter.FromDateTimeCompareOperation((DateTimeCompareOperation)apiOperation);
				case PropertyType.Image:
					return (int)EnumConverter.FromImageCompareOperation((ImageCompareOperation)apiOperation);
				case PropertyType.Rtf:
					return (int)EnumConverter.FromRtfCompareOperation((RtfCompareOperation)apiOperation);
				case PropertyType.Enum:
					return (int)EnumConverter.FromEnumCompareOperation((EnumCompareOperation)apiOperation);
				case PropertyType.Set:
					return (int)EnumConverter.FromSetCompareOperation((SetCompareOperation)apiOperation);
				case PropertyType.Integer:
					return (int)EnumConverter.FromIntegerCompareOperation((IntegerCompareOperation)apiOperation);
				case PropertyType.Binary:
					return (int)EnumConverter.FromBinaryCompareOperation((BinaryCompareOperation)apiOperation);
				case PropertyType.Guid:
					return (int)EnumConverter.FromGuidCompareOperation((GuidCompareOperation)apiOperation);
				case PropertyType.EnumBool:
					return (int)EnumConverter.FromEnumBoolCompareOperation((EnumBoolCompareOperation)apiOperation);
				case PropertyType.EnumDouble:
					return (int)EnumConverter.FromEnumDoubleCompareOperation((EnumDoubleCompareOperation)apiOperation);
				case PropertyType.EnumInt:
					return (int)EnumConverter.FromEnumIntCompareOperation((EnumIntCompareOperation)apiOperation);
				case PropertyType.EnumString:
					return (int)EnumConverter.FromEnumStringCompareOperation((EnumStringCompareOperation)apiOperation);
				// Same pass-through as in the other switches, so Null-typed conditions keep
				// whatever code the caller supplied.
				case PropertyType.Null:
					return apiOperation;
				default:
					throw new ArgumentOutOfRangeException("propertyType");
			}
		}

		/// <summary>
		/// Mirrors FromCompareOperation for option codes. Unlike the To direction, Rtf has its own
		/// caller-side options enum here.
		/// </summary>
		private int FromCompareOptions(int apiOptions, PropertyType propertyType)
		{
			switch (propertyType)
			{
				case PropertyType.Double:
					return (int)EnumConverter.FromDoubleCompareOptions((DoubleCompareOptions)apiOptions);
				case PropertyType.String:
					return (int)EnumConverter.FromStringCompareOptions((StringCompareOptions)apiOptions);
				case PropertyType.Boolean:
					return (int)EnumConverter.FromBooleanCompareOptions((BooleanCompareOptions)apiOptions);
				case PropertyType.Color:
					return (int)EnumConverter.FromColorCompareOptions((ColorCompareOptions)apiOptions);
				case PropertyType.Optic:
					return (int)EnumConverter.FromOpticCompareOptions((OpticCompareOptions)apiOptions);
				case PropertyType.DateTime:
					return (int)EnumConverter.FromDateTimeCompareOptions((DateTimeCompareOptions)apiOptions);
				case PropertyType.Image:
					return (int)EnumConverter.FromImageCompareOptions((ImageCompareOptions)apiOptions);
				case PropertyType.Rtf:
					return (int)EnumConverter.FromRtfCompareOptions((RtfCompareOptions)apiOptions);
				case PropertyType.Enum:
					return (int)EnumConverter.FromEnumCompareOptions((EnumCompareOptions)apiOptions);
				case PropertyType.Set:
					return (int)EnumConverter.FromSetCompareOptions((SetCompareOptions)apiOptions);
				case PropertyType.Integer:
					return (int)EnumConverter.FromIntegerCompareOptions((IntegerCompareOptions)apiOptions);
				case PropertyType.Binary:
					return (int)EnumConverter.FromBinaryCompareOptions((BinaryCompareOptions)apiOptions);
				case PropertyType.Guid:
					return (int)EnumConverter.FromGuidCompareOptions((GuidCompareOptions)apiOptions);
				case PropertyType.EnumBool:
					return (int)EnumConverter.FromEnumBoolCompareOptions((EnumBoolCompareOptions)apiOptions);
				case PropertyType.EnumDouble:
					return (int)EnumConverter.FromEnumDoubleCompareOptions((EnumDoubleCompareOptions)apiOptions);
				case PropertyType.EnumInt:
					return (int)EnumConverter.FromEnumIntCompareOptions((EnumIntCompareOptions)apiOptions);
				case PropertyType.EnumString:
					return (int)EnumConverter.FromEnumStringCompareOptions((EnumStringCompareOptions)apiOptions);
				case PropertyType.Null:
					return apiOptions;
				default:
					throw new ArgumentOutOfRangeException("propertyType");
			}
		}

		/// <summary>
		/// Maps each wrapper definition type to the property type that selects a converter pair.
		/// Every named case is one-to-one except File.
		/// </summary>
		private PropertyType ConvertPropertyType(PropertyDefinitionType propertyDefinitionType)
		{
			switch (propertyDefinitionType)
			{
				// Nothing and any unlisted type both end up as Null, which makes all four
				// translations pass codes through unchanged.
				case PropertyDefinitionType.Nothing:
					return PropertyType.Null;
				case PropertyDefinitionType.Binary:
					return PropertyType.Binary;
				case PropertyDefinitionType.Bool:
					return PropertyType.Boolean;
				case PropertyDefinitionType.Color:
					return PropertyType.Color;
				case PropertyDefinitionType.DateTime:
					return PropertyType.DateTime;
				case PropertyDefinitionType.Enum:
					return PropertyType.Enum;
				case PropertyDefinitionType.Set:
					return PropertyType.Set;
				// File definitions are handled with the Image converters.
				case PropertyDefinitionType.File:
					return PropertyType.Image;
				case PropertyDefinitionType.Double:
					return PropertyType.Double;
				case PropertyDefinitionType.Int:
					return PropertyType.Integer;
				case PropertyDefinitionType.Optic:
					return PropertyType.Optic;
				case PropertyDefinitionType.Rtf:
					return PropertyType.Rtf;
				case PropertyDefinitionType.String:
					return PropertyType.String;
				case PropertyDefinitionType.Guid:
					return PropertyType.Guid;
				case PropertyDefinitionType.EnumBool:
					return PropertyType.EnumBool;
				case PropertyDefinitionType.EnumDouble:
					return PropertyType.EnumDouble;
				case PropertyDefinitionType.EnumInt:
					return PropertyType.EnumInt;
				case PropertyDefinitionType.EnumString:
					return PropertyType.EnumString;
				// Table has a PropertyType value but no case in the four translation switches, so
				// translating a Table condition throws ArgumentOutOfRangeException.
				case PropertyDefinitionType.Table:
					return PropertyType.Table;
				// Unrecognised definition types do not throw here; they fall back to Null and
				// their codes are used as given.
				default:
					return PropertyType.Null;
			}
		}
	}
}
