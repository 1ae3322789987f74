using System.Diagnostics.CodeAnalysis;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions
{
	/// <summary>
	/// Методы расширения для <see cref="ApiObjectIdentifier"/>
	/// </summary>
	/// <seealso cref="ApiObjectIdentifier" />
	[ ExcludeFromCodeCoverage ]
	public static class PolynomApiExtensions
	{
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
	}
}
