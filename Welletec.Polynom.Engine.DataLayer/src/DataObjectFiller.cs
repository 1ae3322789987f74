/*
 * Copies one data record into a DataObject, either fully or as a reference. The public
 * FillDataObject takes the full path when the load type is Object or the object's class cannot be
 * a reference. Every other case, ObjectExtension included, takes the reference path, which keeps
 * only primitives marked always-fetch. Both paths get the per-class member lists from the shared
 * DataObjectMapper and add the forced attributes. They then store each single role as an object
 * identifier built from that role's object-id and class-id columns.
 */
using System.Data;
using Welletec.Polynom.Common.Internator;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer;

/// <summary> 
/// Заполнятель объекта данными
/// </summary>
public readonly struct DataObjectFiller(IDriver driver, DataObjectMapper dataObjectMapper, IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = default)
{
	/// <summary>
	/// Shared by every instance that gets no forced attributes; nothing here adds to it.
	/// </summary>
	static readonly List<IRunTimeAttribute> EmptyAttributes = new();

	readonly DataObjectMapper _dataObjectMapper = dataObjectMapper;
	readonly IDriver _driver = driver;
	/// <summary>
	/// A null argument becomes the empty list, so the Union calls below never receive null.
	/// </summary>
	readonly IReadOnlyCollection<IRunTimeAttribute> _forcedAttributes = forcedAttributes ?? EmptyAttributes;

	IDriver Driver => _driver;

	/// <summary>
	/// Заполняет данные объекта
	/// </summary>
	/// <param name="dataObject"> </param>
	/// <param name="record"> </param>
	/// <param name="loadType"> </param>
	public void FillDataObject(DataObject dataObject, IDataRecord record, DataObjectLoadType loadType)
	{
		// Заполнение объекта
		if (loadType == DataObjectLoadType.Object || !dataObject.RunTimeClass.CanBeReference)
		{
			// Returning here keeps the reference path from also running on the same object.
			FillDataObject(dataObject, record);
			return;
		}

		// Заполнение ссылки
		FillDataObjectReference(dataObject, record);
	}

	void FillDataObject(DataObject obj, IDataRecord record)
	{
		try
		{
			// The mapper lists are built once per runtime class and cached, so repeated rows of
			// one class reuse them.
			var mapper = _dataObjectMapper.Get(obj.RunTimeClass);
			// Заполнение значений атрибутов
			foreach (var attribute in mapper.GetPrimitiveMembers().Union(_forcedAttributes))
			{
				// Union drops duplicates, so a forced attribute that is also a mapped primitive is
				// assigned only once.
				AssignDataObjectPrimitiveAttribute(obj, attribute, record);
			}

			// Заполнение значений ролей
			foreach (var item in mapper.GetRoleMembers())
			{
				AssignDataObjectRoleValue(obj, item.Key, item.Value, record);
			}

			// Заполнение значений ролей для ассоц. классов
			foreach (var item in mapper.GetAssociationClassRoleMembers())
			{
				AssignDataObjectRoleValue(obj, item.Key, item.Value, record);
			}
		}
		catch (Exception ex)
		{
			throw ExceptionHandler(ex);
		}
	}

	Exception ExceptionHandler(Exception ex)
	{
		return ex;
	}


	void FillDataObjectReference(DataObject obj, IDataRecord record)
	{
		try
		{
			var mapper = _dataObjectMapper.Get(obj.RunTimeClass);
			// Заполнение значений AlwaysFetch атрибутов
			foreach (var attribute in mapper.GetPrimitiveMembers().Where(t => t.IsAlwaysFetch)
						.Union(_forcedAttributes))
			{
				// Forced attributes are added even when they are not always-fetch, so a reference
				// still gets them filled.
				AssignDataObjectPrimitiveAttribute(obj, attribute, record);
			}

			// Заполнение значений ролей
			foreach (var item in mapper.GetRoleMembers())
			{
				AssignDataObjectRoleValue(obj, item.Key, item.Value, record);
			}

			// Заполнение значений ролей для ассоц. классов
			foreach (var item in mapper.GetAssociationClassRoleMembers())
			{
				AssignDataObjectRoleValue(obj, item.Key, item.Value, record);
			}
		}
		catch (Exception ex)
		{
			throw ExceptionHandler(ex);
		}
	}

	void AssignDataObjectPrimitiveAttribute(DataObject obj, IRunTimeAttribute attribute, IDataRecord record)
	{
		var value = GetPrimitiveAttributeValue(record, attribute);
		obj.SetValue(attribute, value);
	}

	object GetPrimitiveAttributeValue(IDataRecord record, IRunTimeAttribute attribute)
	{
		// Columns are found by the attribute's persistent name, and GetOrdinal fails if the record
		// has no such column.
		var ordValue = record.GetOrdinal(attribute.PersistentName);
		// This check comes before the primitive cast, so an enumerated attribute is always read as
		// an Int32, whatever else it implements.
		if (attribute is IRunTimeEnumeratedAttribute)
		{
			return Driver.ConvertToInt32(Driver.GetValue(record, ordValue)!);
		}

		// An attribute that is neither enumerated nor primitive cannot be read from a column and
		// is rejected.
		if (attribute is not IRunTimePrimitiveAttribute primitive) 
			throw new ArgumentException("attribute");
		
		switch (primitive.DataType)
		{
			case RunTimePrimitiveDataType.Boolean:
				return Convert.ToBoolean(Driver.GetValue(record, ordValue));
			case RunTimePrimitiveDataType.Integer:
				return Driver.ConvertToInt32(Driver.GetValue(record, ordValue)!);
			case RunTimePrimitiveDataType.DateTime:
				return Convert.ToDateTime(Driver.GetValue(record, ordValue));
			case RunTimePrimitiveDataType.Guid:
				return Driver.GetGuidValue(record, ordValue);
			case RunTimePrimitiveDataType.Blob:
			case RunTimePrimitiveDataType.Xml:
				return Driver.GetBinaryValue(record, ordValue);
			case RunTimePrimitiveDataType.StringANSI:
			case RunTimePrimitiveDataType.StringUNICODE:
				// The text goes through the shared StringInternator instance, and the value it
				// returns is what gets stored.
				return StringInternator.Instance.Add((string)Driver.GetTextValue(record, ordValue));
			case RunTimePrimitiveDataType.Decimal:
				// Decimal columns are read through GetDoubleValue.
				return Driver.GetDoubleValue(record, ordValue);
			case RunTimePrimitiveDataType.Unknown:
				// Unknown is rejected, just like a non-primitive attribute.
				throw new ArgumentException("attribute");
			default:
				// Any other data type is passed on as the driver's raw value.
				return Driver.GetValue(record, ordValue)!;
		}
	}

	void AssignDataObjectRoleValue(DataObject obj, IRunTimeRole role, RoleColumnName columnName, IDataRecord record)
	{
		// The class-id column is read only for a non-zero object id. For example, id 42 with cid 7
		// gives Create(7, 42). Id 42 with cid 0, or id 0 with any cid, gives Empty.
		var id = Driver.ConvertToInt32(record[columnName.ObjectId]);
		if (id != 0)
		{
			var cid = Driver.ConvertToInt16(record[columnName.ClassId]);
			obj.SetValue(role, cid != 0 ? CoreObjectIdentifier.Create(cid, id) : CoreObjectIdentifier.Empty);
		}
		else
		{
			obj.SetValue(role, CoreObjectIdentifier.Empty);
		}
	}
};
