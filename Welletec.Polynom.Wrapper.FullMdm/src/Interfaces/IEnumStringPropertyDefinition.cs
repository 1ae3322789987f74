/*
 * Declares a string enum-with-description property definition. Its items are keyed by a string
 * value and can be checked with Contains, added and removed. It assigns values to an owner under a
 * contract from an item, from value data, or through a wide operation. Value data can be built
 * from an existing item or from a raw value and description.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumStringPropertyDefinition: IEnumWithDescriptionPropertyDefinition
	{
		bool Contains(string value);
		/// <summary>
		/// Both parameters are strings, so the compiler cannot catch swapped arguments. The value
		/// comes first and the description second, and the same holds for AddItem and
		/// CreateEnumStringPropertyValueData.
		/// </summary>
		bool Contains(string value, string description);
		IEnumStringItem AddItem(string value, string description = null);
		bool RemoveItem(string value);
		IEnumStringPropertyValue AssignEnumStringPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumStringItem value);
		/// <summary>
		/// This wide-operation overload returns void, so no IEnumStringPropertyValue comes back.
		/// </summary>
		void AssignEnumStringPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumStringItem value);
		IEnumStringPropertyValue AssignEnumStringPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumStringPropertyValueData data);
		IEnumStringPropertyValueData CreateEnumStringPropertyValueData(IEnumStringItem value);
		IEnumStringPropertyValueData CreateEnumStringPropertyValueData(string value, string description);
		IModelCollection<IEnumStringItem> Items { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition WrapperEnumStringPropertyDefinition { get; }
	}
}
