/*
 * Exposes the string enum item held by a proxy as property value data, keeping a typed reference
 * to the proxy that the base receives only as its general type.
 */
using System;
using Welletec.Polynom.Common.Values.EnumWithDescription;
using Welletec.Polynom.Common.Values.EnumWithDescription.String;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	public class EnumStringPropertyValueData : PropertyValueData, Interfaces.IEnumStringPropertyValueData
	{
		private readonly EnumPropertyValueStringProxy _proxy;

		public EnumStringPropertyValueData(EnumPropertyValueStringProxy proxy, bool needUseProxy, int hash, Guid signature)
			: base(proxy, needUseProxy, hash, signature) => _proxy = proxy;

		IEnumWithDescriptionItem Interfaces.IEnumWithDescriptionPropertyValueData.Value => Value;

		/// <summary>
		/// Read through the proxy on every access, so it reflects whatever item the proxy holds at
		/// that moment.
		/// </summary>
		public IEnumStringItem Value => _proxy.Item;
	}
}
