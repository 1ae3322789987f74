/*
 * Declares a plain enum property definition whose items are bare strings with no description. It
 * derives from the simple-row definition rather than from the described-enum family.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumPropertyDefinition: ISimpleRowPropertyDefinition
	{
		/// <summary>
		/// AddItem takes only the item string. Unlike the described variants, this interface
		/// declares no Contains or RemoveItem members.
		/// </summary>
		IEnumPropertyDefinitionItem AddItem(string item);
		IEnumPropertyValue AssignEnumPropertyValue(IPropertyValueOwner owner, IContract contract, string value);
		/// <summary>
		/// The wide-operation overload returns void, while the others return the assigned
		/// IEnumPropertyValue.
		/// </summary>
		void AssignEnumPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, string value);
		IEnumPropertyValue AssignEnumPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumPropertyValueData data);
		IEnumPropertyValueData CreateEnumPropertyValueData(string value);
		IModelCollection<IEnumPropertyDefinitionItem> Items { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition WrapperEnumPropertyDefinition { get; }
	}
}
