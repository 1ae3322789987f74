// Stand-in for the catalogue engine: the base of the property values. Not the real engine.
using System.Security.Cryptography;
using System.Text;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common
{
    /// <summary>
    /// A property value held in memory. Two values are equal when they are of one kind and read the same as text.
    /// </summary>
    public abstract class PropertyValueProxy : IPropertyValueProxy
    {
        protected PropertyValueProxy(PropertyDefinitionType propertyDefinitionType, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
        {
            PropertyDefinitionType = propertyDefinitionType;
            CommonModelRegistry = commonModelRegistry;
            Metadata = metadata;
        }

        public PropertyDefinitionType PropertyDefinitionType { get; }

        public ICommonModelRegistry CommonModelRegistry { get; }

        public IPropertyDefinitionMetadata Metadata { get; }

        public int Hash => StringComparer.Ordinal.GetHashCode(PropertyDefinitionType + ":" + AsString());

        /// <summary> The value as text. </summary>
        public abstract string AsString();

        /// <summary> A guid computed from the kind and the text of the value. </summary>
        public Guid GetSignature()
        {
            return new Guid(MD5.HashData(Encoding.UTF8.GetBytes(PropertyDefinitionType + ":" + AsString())));
        }

        public override bool Equals(object obj)
        {
            return obj is PropertyValueProxy other && other.PropertyDefinitionType == PropertyDefinitionType && other.AsString() == AsString();
        }

        public override int GetHashCode()
        {
            return Hash;
        }

        public override string ToString()
        {
            return AsString();
        }
    }
}
