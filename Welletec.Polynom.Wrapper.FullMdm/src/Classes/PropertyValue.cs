/*
 * Abstract base for FullMdm property values that wrap a property value from the
 * properties-extension model. Both constructors store the wrapped value and subscribe the main
 * property subscriber to it with Wrapper priority. They differ only in whether the identifier
 * comes from the ObjectType enum or from the caller. Type, definition, hash, signature, proxy and
 * equality all read the wrapped value on each access, and the property type is translated from the
 * wrapped definition type by a fixed switch. Derived classes supply the conversions to value data
 * and to bytes.
 */
using System.Runtime.CompilerServices;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Runtimemodel;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal abstract partial class PropertyValue : ApiObject, IPropertyValue
	{
		public PropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue wrapperPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperPropertyValue = wrapperPropertyValue;
			MainPropertySubscriber.SubscribeTo(WrapperPropertyValue, new SubscriptionInfo(SubscriptionPriority.Wrapper));
			if (Enum.TryParse<Enums.ObjectType>("PropertyValue", out var apiType))
			{
				Identifier = new ApiObjectIdentifier(apiType, WrapperPropertyValue.ObjectId); 
			}
		}
		
		/// <summary>
		/// Takes a ready identifier and passes it to the base constructor, so no ObjectType lookup
		/// is done.
		/// </summary>
		public PropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue wrapperPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, ApiObjectIdentifier identifier) : base(subscriptionsManager, objectIdMapper, registry, identifier)
		{
			WrapperPropertyValue = wrapperPropertyValue;
			MainPropertySubscriber.SubscribeTo(WrapperPropertyValue, new SubscriptionInfo(SubscriptionPriority.Wrapper));
		}
		
		public override Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType WrapperStorageType { get => WrapperPropertyValue.StorageType.ToObjectStorageType(); }

		public override bool WrapperWriteAccess
		{
			get => WrapperPropertyValue.WriteAccess;
		}
		public PropertyValueProxy Proxy
		{
			get
			{
				// The proxy is obtained from the wrapped value's ToProxy on every read; nothing is
				// cached in this class.
				return WrapperPropertyValue.ToProxy(); 
			}
		}
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue { get; }
		public Enums.PropertyType Type
		{
			// Reads the wrapped definition's type and maps it, so a definition type outside the
			// switch makes this getter throw.
			get => ToFullMdmPropertyType(WrapperPropertyValue.Definition.Type);
		}
		public virtual bool IsNull
		{
			// The base class always reports non-null; being virtual, derived classes may override
			// it.
			get => false;
		}

		public IPropertyDefinition Definition 
		{ 
			get => (IPropertyDefinition)Registry.Factory.Create(WrapperPropertyValue.Definition);
		}
		
		public bool NeedUseProxy
		{
			// Fixed at false in this class, and not virtual.
			get => false;
		}
		
		public int Hash
		{ 
			get => WrapperPropertyValue.Hash;
		}
		
		public System.Guid Signature
		{
			get => WrapperPropertyValue.GetSignature();
		}
		
		public bool Equals(IPropertyValue other)
		{
			// Equality is delegated to the wrapped value. A null other passes null to the wrapped
			// Equals.
			return WrapperPropertyValue.Equals(other?.WrapperPropertyValue);
		}
		private static PropertyType ToFullMdmPropertyType(Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.PropertyDefinitionType definitionType)
		{
			// Most definition types map one to one by name, with these exceptions: Decimal and
			// Double both map to Double, EnumDecimal maps to EnumDouble, and Unknown maps to Null.
			// For example, a Decimal definition gives PropertyType.Double, so Type cannot tell it
			// apart from a Double. Any value not listed throws ArgumentOutOfRangeException.
			switch (definitionType)
			{
				case PropertyDefinitionType.Binary:
					return PropertyType.Binary;
				case PropertyDefinitionType.Boolean:
					return PropertyType.Boolean;
				case PropertyDefinitionType.Color:
					return PropertyType.Color;
				case PropertyDefinitionType.DateTime:
					return PropertyType.DateTime;
				case PropertyDefinitionType.Enum:
					return PropertyType.Enum;
				case PropertyDefinitionType.Set:
					return PropertyType.Set;
				case PropertyDefinitionType.Image:
					return PropertyType.Image;
				case PropertyDefinitionType.Decimal:
				case PropertyDefinitionType.Double:
					return PropertyType.Double;
				case PropertyDefinitionType.Integer:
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
				case PropertyDefinitionType.EnumDecimal:
					return PropertyType.EnumDouble;
				case PropertyDefinitionType.EnumInt:
					return PropertyType.EnumInt;
				case PropertyDefinitionType.EnumString:
					return PropertyType.EnumString;
				case PropertyDefinitionType.Table:
					return PropertyType.Table;
				case PropertyDefinitionType.Unknown:
					return PropertyType.Null;
				default:
					throw new ArgumentOutOfRangeException(nameof(definitionType), definitionType, null);
			}
		}

		/// <summary>
		/// Derived classes decide how the value becomes IPropertyValueData and, below, a byte
		/// array.
		/// </summary>
		public abstract IPropertyValueData ToValueData();
		
		public abstract byte[] ToBytes();
		
		public override bool WrapperIsAlive()
		{
			// A missing wrapped value counts as not alive.
			return WrapperPropertyValue?.IsAlive ?? false;
		}
		
		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			WrapperPropertyValue?.SignAllDerived();
		}
	}
}
