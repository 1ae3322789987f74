/*
 * Declares an int enum-with-description property definition. Its items are keyed by an int value
 * and can be checked with Contains, added and removed. It assigns values to an owner under a
 * contract from an item, from value data, or through a wide operation. Value data can be made from
 * an existing item or from a raw int and description.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumIntPropertyDefinition: IEnumWithDescriptionPropertyDefinition
	{
		bool Contains(int value);
		bool Contains(int value, string description);
		/// <summary>
		/// The description is optional and defaults to null.
		/// </summary>
		IEnumIntItem AddItem(int value, string description = null);
		bool RemoveItem(int value);
		IEnumIntPropertyValue AssignEnumIntPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumIntItem value);
		/// <summary>
		/// This wide-operation overload returns void, unlike the overloads that return an
		/// IEnumIntPropertyValue.
		/// </summary>
		void AssignEnumIntPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumIntItem value);
		IEnumIntPropertyValue AssignEnumIntPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumIntPropertyValueData data);
		IEnumIntPropertyValueData CreateEnumIntPropertyValueData(IEnumIntItem value);
		IEnumIntPropertyValueData CreateEnumIntPropertyValueData(int value, string description);
		IModelCollection<IEnumIntItem> Items { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition WrapperEnumIntPropertyDefinition { get; }
	}
}
