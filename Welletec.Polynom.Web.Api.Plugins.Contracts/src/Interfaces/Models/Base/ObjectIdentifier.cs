using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
    /// <summary>
    /// Идентификатор объектов DM
    /// </summary>
    public readonly struct ObjectIdentifier : IEquatable<ObjectIdentifier>, IEquatable<string>
    {
        /// <summary>
        /// Код типа
        /// </summary>
        public readonly IdentifiableObjectType TypeId;

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public readonly int ObjectId;

        /// <summary>
        /// Private so that instances come only from Create, TryParse or Empty.
        /// </summary>
        private ObjectIdentifier( IdentifiableObjectType typeId, int objectId )
        {
            this.TypeId = typeId;
            this.ObjectId = objectId;
        }

        /// <summary>
        /// Only ObjectId is checked, so any TypeId with ObjectId 0 counts as empty.
        /// </summary>
        [JsonIgnore]
        public bool IsEmpty => this.ObjectId == 0;

        /// <summary>
        /// Элемент содержащий пустые данные
        /// </summary>
        public static ObjectIdentifier Empty => new ObjectIdentifier( IdentifiableObjectType.None, 0 );

        public bool Equals( [AllowNull] ObjectIdentifier other ) =>
            other.TypeId == this.TypeId && other.ObjectId == ObjectId;

        /// <summary>
        /// Compares the full text, including the type name. A string with another name part but the
        /// same numbers is not equal.
        /// </summary>
        public bool Equals( [AllowNull] string other ) => Object.Equals( this.ToString(), other );

        public override int GetHashCode() => HashCode.Combine( this.ObjectId, (int)this.TypeId );

        /// <summary>
        /// Преобразовать в строку
        /// </summary>
        /// <returns>Сериализованная строка</returns>
        public override string ToString() => $"{this.TypeId}:{(int)this.TypeId}:{this.ObjectId}";

        /// <summary>
        /// Преобразовать в массив байт
        /// </summary>
        /// <returns>Массив</returns>
        public byte[] ToByteArray()
        {
            // Eight bytes: the type value in bytes 0 to 3 and ObjectId in bytes 4 to 7, in the
            // machine's byte order.
            var array = new byte[8];

            BitConverter.GetBytes((int)this.TypeId).CopyTo( array, 0 );
            BitConverter.GetBytes( this.ObjectId ).CopyTo( array, 4 );

            return array;
        }

        /// <summary>
        /// Попытаться распарсить строку в элемент
        /// </summary>
        /// <param name="id">Сериализованные данные</param>
        /// <param name="identifier">Найденный элем</param>
        /// <returns>Признак успешного парсинга</returns>
        public static bool TryParse([AllowNull] string id, out ObjectIdentifier identifier)
        {
            // Set first so that every failed parse returns Empty.
            identifier = Empty;

            if ( string.IsNullOrEmpty( id ) )
            {
                return false;
            }

            // Needs exactly three parts. The first part, the name, is not read; only the numeric
            // type value and the ObjectId are used.
            var parts = id.Split( ':' );

            if ( parts.Length != 3 )
            {
                return false;
            }

            if ( !int.TryParse( parts[1], out var typeId ) || !int.TryParse( parts[2], out var objectId ) )
            {
                return false;
            }

            identifier = new ObjectIdentifier(
                (IdentifiableObjectType)typeId,
                objectId
            );

            return true;
        }

        /// <summary>
        /// Получить элемент из строки
        /// </summary>
        /// <param name="id">Сериализованные данные</param>
        /// <returns>Идентификатор</returns>
        public static ObjectIdentifier Parse(string id)
        {
            // Failures are not reported. Malformed or null input gives Empty instead of an
            // exception.
            TryParse( id, out var identifier );

            return identifier;
        }

        /// <summary>
        /// Создать идентификатор
        /// </summary>
        /// <param name="typeId">Тип объекта</param>
        /// <param name="objectId">Код объекта</param>
        /// <returns></returns>
        public static ObjectIdentifier Create( IdentifiableObjectType typeId, int objectId ) =>
            new ObjectIdentifier( objectId != 0 ? typeId : IdentifiableObjectType.None, objectId );

        public static ObjectIdentifier Create(string id) => Parse( id );
    }
}
