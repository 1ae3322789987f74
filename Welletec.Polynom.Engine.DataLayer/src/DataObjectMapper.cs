/*
 * Builds and caches one DataObjectClassMapper per runtime class, sorting its members into
 * primitive attributes, plain roles and association-class roles. An attribute is skipped if it is
 * not persistent, is derived or is delayed-fetch. A role is skipped if it is multiple or its
 * association is transient.
 */
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer;

/// <summary> 
/// Mаппер для класса данных 
/// </summary>
/// <param name="derivedColumnNames"> </param>
public class DataObjectMapper(DerivedColumnNames derivedColumnNames)
{
	DerivedColumnNames _derivedColumnNames = derivedColumnNames;
	readonly Dictionary<IRunTimeClass, DataObjectClassMapper> _items = [];

	/// <summary>
	/// Получить DataObjectClassMapper для класса.
	/// </summary>
	/// <param name="cls"> Класс.</param>
	/// <returns> DataObjectClassMapper.</returns>
	public DataObjectClassMapper Get(IRunTimeClass cls)
	{
		// Lookup, build and insert all happen under one lock, so concurrent callers build each
		// class's mapper only once.
		lock (_items)
		{
			if (_items.TryGetValue(cls, out var mapper))
			{
				return mapper;
			}

			mapper = new DataObjectClassMapper(_derivedColumnNames);

			foreach (var member in cls.AllMembers)
			{
				if (member is IRunTimeAttribute attribute)
				{
					if (!attribute.IsPersistent || attribute.IsDerived || attribute.IsDelayedFetch)
					{
						continue;
					}
					mapper.AddPrimitiveMember(attribute);
				}
				else if (member is IRunTimeRole role)
				{
					if (role.IsMultiple || role.Association.IsTransient)
					{
						continue;
					}
					// Roles whose association is of class type go into a separate list, which the
					// filler reads after the plain roles.
					if (role.Association.Type == RunTimeAssociationType.Class)
					{
						mapper.AddAssociationClassRoleMember(role);
					}
					else
					{
						mapper.AddRoleMember(role);
					}
				}
			}

			// Add cannot hit a duplicate key here, because the lookup above failed inside the same
			// lock.
			_items.Add(cls, mapper);

			return mapper;
		}
	}
}
