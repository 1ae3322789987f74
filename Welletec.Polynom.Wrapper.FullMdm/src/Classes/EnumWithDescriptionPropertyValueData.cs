/*
 * Abstract property value data for enum-with-description values; the constructor only forwards to
 * the base, and each subclass defines where Value reads its item.
 */
using System;
using Welletec.Polynom.Common.Values.EnumWithDescription;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	public abstract class EnumWithDescriptionPropertyValueData : PropertyValueData, Interfaces.IEnumWithDescriptionPropertyValueData
	{
		protected EnumWithDescriptionPropertyValueData(PropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature)
			: base(proxy, needUseProxy, hash, signature)
		{
		}

		public abstract IEnumWithDescriptionItem Value { get; }
	}
}
