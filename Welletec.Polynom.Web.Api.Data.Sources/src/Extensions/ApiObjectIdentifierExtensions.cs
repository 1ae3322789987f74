using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions
{
	/// <summary>
	/// Методы расширения для интерфейса <see cref="ApiObjectIdentifier"/>
	/// </summary>
	[ ExcludeFromCodeCoverage ]
	public static class ApiObjectIdentifierExtensions
	{
		/// <summary>
		/// Преобразовать объект к <see cref="ApiObjectIdentifier"/>
		/// </summary>
		/// <param name="identifiable"><see cref="IIdentifiableObject"/></param>
		/// <returns><see cref="ApiObjectIdentifier"/></returns>
		public static ApiObjectIdentifier ToApiIdentifier( this IIdentifiableObject identifiable )
		{
			// TypeId is passed as a plain number, so no check is made here that it names a known
			// type.
			return ApiObjectIdentifier.Create(identifiable.ObjectId, (int)identifiable.TypeId);
		}

		/// <summary>
		/// Создать <see cref="ApiObjectIdentifier"/>
		/// </summary>
		/// <param name="objectId">Идентификатор объекта</param>
		/// <param name="typeId">Тип объекта</param>
		/// <returns><see cref="ApiObjectIdentifier"/></returns>
		public static ApiObjectIdentifier CreateApiIdentifier( int objectId, IdentifiableObjectType typeId ) =>
			ApiObjectIdentifier.Create(objectId, (int)typeId);

		/// <summary>
		/// Создать <see cref="ApiObjectIdentifier"/>
		/// </summary>
		/// <param name="objectId">Идентификатор объекта</param>
		/// <param name="typeId">Тип объекта</param>
		/// <returns><see cref="ApiObjectIdentifier"/></returns>
		public static ApiObjectIdentifier CreateApiIdentifier( int objectId, int typeId ) =>
			ApiObjectIdentifier.Create(objectId, typeId);

		/// <summary>
		/// Создать <see cref="ApiObjectIdentifier"/>
		/// </summary>
		/// <param name="objectId">Идентификатор объекта</param>
		/// <param name="typeId">Тип объекта</param>
		/// <returns><see cref="ApiObjectIdentifier"/></returns>
		public static ApiObjectIdentifier CreateApiIdentifier( int objectId, ObjectType typeId ) =>
			ApiObjectIdentifier.Create(objectId, typeId);

		/// <summary>
		/// Объекты равны
		/// </summary>
		/// <param name="dst">Объект источник</param>
		/// <param name="src">Сравниваемый объект</param>
		/// <returns></returns>
		public static bool IsEquals( this ApiObjectIdentifier? dst, IIdentifiableObject? src )
		{
			// A null identifier or null object never counts as equal, so two nulls also give false
			// rather than true.
			if ( dst == null )
			{
				return false;
			}

			if ( src == null )
			{
				return false;
			}

			ApiObjectIdentifier s = dst.Value;
			// The object's TypeId is cast to ObjectType so it is compared in the same enumeration
			// the identifier stores; a TypeId with no named ObjectType member still compares by
			// its number.
			return s.ObjectId == src.ObjectId && s.ObjectType == (ObjectType)src.TypeId;
		}

		/// <summary>
		/// Объекты равны
		/// </summary>
		/// <param name="dst">Объект источник</param>
		/// <param name="src">Сравниваемый объект</param>
		/// <returns></returns>
		public static bool IsEquals( this ApiObjectIdentifier? dst, ApiObjectIdentifier? src )
		{
			// Both sides must have a value; two null identifiers are not treated as equal, unlike
			// the == operator on nullable values.
			if ( dst == null )
			{
				return false;
			}

			if ( src == null )
			{
				return false;
			}

			ApiObjectIdentifier s = dst.Value;
			// Equality needs both the object number and the type to match, so the same number
			// under two types gives false.
			return s.ObjectId == src.Value.ObjectId && s.ObjectType == src.Value.ObjectType;
		}
	}
}
