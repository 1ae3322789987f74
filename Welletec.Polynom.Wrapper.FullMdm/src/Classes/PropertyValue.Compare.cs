using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// A property value is identified by its signature and compared by its value, the way
	/// <see cref="PropertyValueData"/> compares value data.
	/// </summary>
	internal abstract partial class PropertyValue
	{
		public Guid Id => Signature;

		public bool SameAs(IPropertyValueData other)
		{
			return other != null && Equals(Proxy, other.Proxy);
		}

		public bool Equals(IPropertyValueData other)
		{
			return SameAs(other);
		}

		public int CompareTo(IPropertyValueData other)
		{
			return PropertyValueData.CompareProxies(Proxy, other?.Proxy);
		}

		public int CompareTo(object obj)
		{
			return CompareTo(obj as IPropertyValueData);
		}
	}
}
