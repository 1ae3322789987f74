/*
 * Declares a boolean enum-with-description property definition. Its items are keyed by a bool
 * value and can be checked with Contains, added and removed. A definition hands out values to an
 * owner under a contract, built from an item or from prepared value data, or passed through a wide
 * operation. Value data can be created from an existing item or from a raw value and description.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumBoolPropertyDefinition: IEnumWithDescriptionPropertyDefinition
	{
		bool Contains(bool value);
		bool Contains(bool value, string description);
		/// <summary>
		/// The description defaults to null, so an item can be added with only its value.
		/// </summary>
		IEnumBoolItem AddItem(bool value, string description = null);
		bool RemoveItem(bool value);
		IEnumBoolPropertyValue AssignEnumBoolPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumBoolItem value);
		/// <summary>
		/// This overload takes an IWideOperation and returns void, so no value object comes back to
		/// the caller, unlike the other two overloads.
		/// </summary>
		void AssignEnumBoolPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumBoolItem value);
		IEnumBoolPropertyValue AssignEnumBoolPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumBoolPropertyValueData data);
		IEnumBoolPropertyValueData CreateEnumBoolPropertyValueData(IEnumBoolItem value);
		IEnumBoolPropertyValueData CreateEnumBoolPropertyValueData(bool value, string description);
		IModelCollection<IEnumBoolItem> Items { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition WrapperEnumBoolPropertyDefinition { get; }
	}
}
