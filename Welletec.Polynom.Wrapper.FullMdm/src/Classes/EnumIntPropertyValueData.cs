/*
 * Holds value data over an EnumPropertyValueIntProxy, and its Value reads the proxy's current Item
 * on each access.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes {

	public class EnumIntPropertyValueData
		: PropertyValueData, IEnumIntPropertyValueData
	{
		/// <summary>
		/// Kept alongside the base class so that Value can reach the typed proxy.
		/// </summary>
		private readonly EnumPropertyValueIntProxy _proxy;

		public EnumIntPropertyValueData(EnumPropertyValueIntProxy proxy, bool needUseProxy, int hash, System.Guid signature)
			: base(proxy, needUseProxy, hash, signature)
		{
			_proxy = proxy;
		}

		/// <summary>
		/// Routes the description-level Value to the int-typed Value below, so both views read the
		/// same proxy item.
		/// </summary>
		Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem IEnumWithDescriptionPropertyValueData.Value => Value;
		public Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem Value => _proxy.Item;
	}
}
