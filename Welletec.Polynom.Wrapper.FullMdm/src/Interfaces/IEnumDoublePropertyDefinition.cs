/*
 * Declares a double enum-with-description property definition. Its items are keyed by a double
 * value and can be checked with Contains, added and removed. It assigns values to an owner under a
 * contract, either from an item, from prepared value data, or through a wide operation. Value data
 * can be built from an existing item or from a raw double and description.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumDoublePropertyDefinition: IEnumWithDescriptionPropertyDefinition
	{
		bool Contains(double value);
		bool Contains(double value, string description);
		/// <summary>
		/// Leaving out the description passes null, so an item can be added with its numeric value
		/// alone.
		/// </summary>
		IEnumDoubleItem AddItem(double value, string description = null);
		bool RemoveItem(double value);
		IEnumDoublePropertyValue AssignEnumDoublePropertyValue(IPropertyValueOwner owner, IContract contract, IEnumDoubleItem value);
		/// <summary>
		/// This wide-operation overload returns void, so the caller gets no
		/// IEnumDoublePropertyValue back.
		/// </summary>
		void AssignEnumDoublePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumDoubleItem value);
		IEnumDoublePropertyValue AssignEnumDoublePropertyValue(IPropertyValueOwner owner, IContract contract, IEnumDoublePropertyValueData data);
		IEnumDoublePropertyValueData CreateEnumDoublePropertyValueData(IEnumDoubleItem value);
		IEnumDoublePropertyValueData CreateEnumDoublePropertyValueData(double value, string description);
		IModelCollection<IEnumDoubleItem> Items { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition WrapperEnumDoublePropertyDefinition { get; }
	}
}
