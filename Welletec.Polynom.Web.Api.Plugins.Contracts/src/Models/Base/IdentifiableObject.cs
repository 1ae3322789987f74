/*
 * Mutable model identified by an integer object id and a type id, with factory and copy helpers.
 * Two instances are equal only when they have the same runtime type and equal ids. The hash comes
 * from the ObjectIdentifier built from those ids. ToString uses the same name:number:id layout as
 * ObjectIdentifier.
 */
using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class IdentifiableObject : IIdentifiableObject
    {
        /// <summary>
        /// Each read builds a new object with id 0 and type None.
        /// </summary>
        public static IIdentifiableObject DefaultObject => Create(0, IdentifiableObjectType.None);

        public static IIdentifiableObject Create(int objectId, IdentifiableObjectType typeId) =>
            new IdentifiableObject
            {
                ObjectId = objectId,
                TypeId = typeId
            };

        /// <summary>
        /// Copies only the two ids into a new IdentifiableObject, so the result is the base type
        /// even when src is a subclass. Passing a null src throws, because src is dereferenced.
        /// </summary>
        public static IIdentifiableObject Clone(IIdentifiableObject src) =>
            new IdentifiableObject
            {
                ObjectId = src.ObjectId, 
                TypeId = src.TypeId
            };

        public int ObjectId { get; set; }

        public IdentifiableObjectType TypeId { get; set; }

        public override string ToString() => $"{this.TypeId}:{(int)this.TypeId}:{this.ObjectId}";

        /// <summary>
        /// This property is left out of JSON. When ObjectId is 0 the type is forced to None, so
        /// ObjectId 0 with any type gives the same identifier as DefaultObject.
        /// </summary>
        [JsonIgnore]
        public ObjectIdentifier Identifier => ObjectIdentifier.Create(TypeId, ObjectId);

        /// <summary>
        /// The checks run in this order: null, then reference identity, then exact runtime type. As
        /// a result, a NamedObject never equals a plain IdentifiableObject with the same ids.
        /// </summary>
        public bool Equals(IIdentifiableObject? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return this.ObjectId == other.ObjectId && this.TypeId == other.TypeId;
        }

        /// <summary>
        /// The comparison goes through Identifier, so TypeId is ignored when ObjectId is 0. For
        /// example, an object with ObjectId 0 equals ObjectIdentifier.Empty whatever its type.
        /// </summary>
        public bool Equals(ObjectIdentifier other) => this.Identifier.Equals(other);

        public override bool Equals(object? obj)
        {
            if ( obj == null )
            {
                return false;
            }

            if ( ReferenceEquals( this, obj ) )
            {
                return true;
            }

            if ( obj.GetType() != this.GetType() )
            {
                return false;
            }

            return Equals( (IIdentifiableObject) obj );
        }

        /// <summary>
        /// Returns true when both arguments are the same reference, including when both are null.
        /// Otherwise the Equals of the non-null side decides, and that returns false against null.
        /// </summary>
        public static bool Equals(IIdentifiableObject? dst, IIdentifiableObject? src)
        {
            if (ReferenceEquals(dst, src))
            {
                return true;
            }

            if (dst is not null)
            {
                return dst.Equals(src);
            }

            if (src is not null)
            {
                return src.Equals(dst);
            }
            
            return false;
        }

        /// <summary>
        /// The hash follows Identifier, so objects that Equals accepts hash alike; ObjectId 0
        /// hashes the same for every type.
        /// </summary>
        public override int GetHashCode() => this.Identifier.GetHashCode();
    }
}
