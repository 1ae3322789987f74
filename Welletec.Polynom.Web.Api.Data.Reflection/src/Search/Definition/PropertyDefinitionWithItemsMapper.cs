/*
 * Builds the search-side description of a property definition together with the items a client can
 * pick from. Map copies the common identity, name, write-access, type, id and code fields. It then
 * tests the source against each specialised definition interface and fills the matching list:
 * measure units for double definitions, items for the enumeration and set kinds, and column
 * definitions for tables. ToPropertyDefinitionWithItems creates a new PropertyDefinitionWithItems
 * and fills it through Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using IMeasureUnitRef = Welletec.Polynom.Web.Api.Client.Interfaces.IMeasureUnit;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDoublePropertyDefinition;
using IEnumBoolItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolItem;
using IEnumBoolPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyDefinition;
using IEnumDoubleItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoubleItem;
using IEnumDoublePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoublePropertyDefinition;
using IEnumIntItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntItem;
using IEnumIntPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumIntPropertyDefinition;
using IEnumPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinition;
using IEnumPropertyDefinitionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumPropertyDefinitionItem;
using IEnumStringItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringItem;
using IEnumStringPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumStringPropertyDefinition;
using ISetPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinition;
using ISetPropertyDefinitionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISetPropertyDefinitionItem;
using ITablePropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinition;
using ITablePropertyDefinitionColumn = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyDefinitionColumn;
using IApiMeasureUnit = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;

public static class PropertyDefinitionWithItemsMapper
{
	public static void Map(this IPropertyDefinitionWithItems dest, IPropertyDefinition source)
	{
		if (source == null)
		{
			return;
		}

		IdentifiableObjectMapper.Map(dest, source);
		HaveNameMapper.Map(dest, source);
		HaveWriteAccessMapper.Map(dest, source);

		// Type is a plain enum cast, so each wrapper type lands on the client PropertyType value
		// with the same number.
		dest.Type = (PropertyType)source.Type;
		// Id goes out as a string, and every item Id below is converted the same way.
		dest.Id = source.Id.ToString();
		dest.Code = source.Code;
		dest.AbsoluteCode = source.AbsoluteCode;
		// The type checks below are separate ifs, not an else chain, so a source implementing
		// several of these interfaces fills every matching list. Lists for kinds the source does
		// not implement are never assigned here.
		if (source is IDoublePropertyDefinition doublePropertyDefinition)
		{
			// Units are listed only when the measure entity's basic unit is not dimensionless. For
			// a dimensionless entity MeasureUnits is not assigned at all, whereas an entity with
			// no units yields an empty list.
			if (!MeasureUnitMapper.IdDimensionlessUnit(doublePropertyDefinition.MeasureEntity.BasicUnit))
			{
				// Each list is replaced by a new one before filling, here and in the blocks below,
				// so mapping the same dest twice does not duplicate entries.
				dest.MeasureUnits = [];
				foreach (IApiMeasureUnit measureUnit in doublePropertyDefinition.MeasureEntity.Units)
				{
					IMeasureUnitRef measureUnitRef = measureUnit.ToMeasureUnit();
					dest.MeasureUnits.Add(measureUnitRef);
				}
			}
		}

		if (source is IEnumPropertyDefinition enumPropertyDefinition)
		{
			// Generic enum items carry identity, position, value and write access but no
			// description, unlike the typed bool, int, double and string items below.
			dest.EnumItems = [];
			foreach (IEnumPropertyDefinitionItem enumPropertyDefinitionItem in enumPropertyDefinition.Items)
			{
				// TypeId is cast from the item's ObjectType by numeric value, in the same way as
				// the definition's own Type.
				dest.EnumItems.Add(new EnumPropertyDefinitionItem
				{
					ObjectId = enumPropertyDefinitionItem.ObjectId,
					TypeId = (IdentifiableObjectType)enumPropertyDefinitionItem.ObjectType,
					Id = enumPropertyDefinitionItem.Id.ToString(),
					Position = enumPropertyDefinitionItem.Position,
					Value = enumPropertyDefinitionItem.Value,
					WriteAccess = enumPropertyDefinitionItem.WriteAccess
				});
			}
		}

		// Bool, int, double and string enumerations each have their own item type holding a typed
		// Value plus a Description. The four blocks differ only in those types and the list they
		// fill.
		if (source is IEnumBoolPropertyDefinition enumBoolPropertyDefinition)
		{
			dest.EnumBoolItems = [];
			foreach (IEnumBoolItem enumBoolPropertyDefinitionItem in enumBoolPropertyDefinition.Items)
			{
				dest.EnumBoolItems.Add(new EnumBoolItem
				{
					ObjectId = enumBoolPropertyDefinitionItem.ObjectId,
					TypeId = (IdentifiableObjectType)enumBoolPropertyDefinitionItem.ObjectType,
					Id = enumBoolPropertyDefinitionItem.Id.ToString(),
					Position = enumBoolPropertyDefinitionItem.Position,
					Value = enumBoolPropertyDefinitionItem.Value,
					Description = enumBoolPropertyDefinitionItem.Description,
					WriteAccess = enumBoolPropertyDefinitionItem.WriteAccess
				});
			}
		}

		if (source is IEnumIntPropertyDefinition enumIntPropertyDefinition)
		{
			dest.EnumIntItems = [];
			foreach (IEnumIntItem enumIntPropertyDefinitionItem in enumIntPropertyDefinition.Items)
			{
				dest.EnumIntItems.Add(new EnumIntItem
				{
					ObjectId = enumIntPropertyDefinitionItem.ObjectId,
					TypeId = (IdentifiableObjectType)enumIntPropertyDefinitionItem.ObjectType,
					Id = enumIntPropertyDefinitionItem.Id.ToString(),
					Position = enumIntPropertyDefinitionItem.Position,
					Value = enumIntPropertyDefinitionItem.Value,
					Description = enumIntPropertyDefinitionItem.Description,
					WriteAccess = enumIntPropertyDefinitionItem.WriteAccess
				});
			}
		}


		if (source is IEnumDoublePropertyDefinition enumDoublePropertyDefinition)
		{
			dest.EnumDoubleItems = [];
			foreach (IEnumDoubleItem enumDoublePropertyDefinitionItem in enumDoublePropertyDefinition.Items)
			{
				dest.EnumDoubleItems.Add(new EnumDoubleItem
				{
					ObjectId = enumDoublePropertyDefinitionItem.ObjectId,
					TypeId = (IdentifiableObjectType)enumDoublePropertyDefinitionItem.ObjectType,
					Id = enumDoublePropertyDefinitionItem.Id.ToString(),
					Position = enumDoublePropertyDefinitionItem.Position,
					Value = enumDoublePropertyDefinitionItem.Value,
					Description = enumDoublePropertyDefinitionItem.Description,
					WriteAccess = enumDoublePropertyDefinitionItem.WriteAccess
				});
			}
		}


		if (source is IEnumStringPropertyDefinition enumStringPropertyDefinition)
		{
			dest.EnumStringItems = [];
			foreach (IEnumStringItem enumStringPropertyDefinitionItem in enumStringPropertyDefinition.Items)
			{
				dest.EnumStringItems.Add(new EnumStringItem
				{
					ObjectId = enumStringPropertyDefinitionItem.ObjectId,
					TypeId = (IdentifiableObjectType)enumStringPropertyDefinitionItem.ObjectType,
					Id = enumStringPropertyDefinitionItem.Id.ToString(),
					Position = enumStringPropertyDefinitionItem.Position,
					Value = enumStringPropertyDefinitionItem.Value,
					Description = enumStringPropertyDefinitionItem.Description,
					WriteAccess = enumStringPropertyDefinitionItem.WriteAccess
				});
			}
		}

		// Set items are copied like generic enum items, without a description.
		if (source is ISetPropertyDefinition setPropertyDefinition)
		{
			dest.SetItems = [];
			foreach (ISetPropertyDefinitionItem setPropertyDefinitionItem in setPropertyDefinition.Items)
			{
				dest.SetItems.Add(new SetPropertyDefinitionItem
				{
					ObjectId = setPropertyDefinitionItem.ObjectId,
					TypeId = (IdentifiableObjectType)setPropertyDefinitionItem.ObjectType,
					Id = setPropertyDefinitionItem.Id.ToString(),
					Position = setPropertyDefinitionItem.Position,
					Value = setPropertyDefinitionItem.Value,
					WriteAccess = setPropertyDefinitionItem.WriteAccess
				});
			}
		}

		// Each table column is mapped through GetPropertyDefinition and ToPropertyDefinition
		// rather than recursively through Map. Columns therefore appear as plain property
		// definitions, in column order.
		if (source is ITablePropertyDefinition tablePropertyDefinition)
		{
			dest.TableColumns = [];
			foreach (ITablePropertyDefinitionColumn tableColumn in tablePropertyDefinition.Columns)
			{
				dest.TableColumns.Add(tableColumn.GetPropertyDefinition().ToPropertyDefinition());
			}
		}
	}

	/// <summary>
	/// There is no null check here, so a null source yields an empty PropertyDefinitionWithItems
	/// rather than null.
	/// </summary>
	public static IPropertyDefinitionWithItems ToPropertyDefinitionWithItems(this IPropertyDefinition source)
	{
		var dest = new PropertyDefinitionWithItems();
		PropertyDefinitionWithItemsMapper.Map(dest, source);
		return dest;
	}
}
