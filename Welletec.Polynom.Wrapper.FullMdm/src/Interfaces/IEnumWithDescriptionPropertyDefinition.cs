/*
 * Declares the untyped base for described enum definitions, which the bool, double, int and string
 * definitions extend. Values are passed as object, and the typed definitions add overloads with
 * concrete parameter types alongside these.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumWithDescriptionPropertyDefinition: IRowPropertyDefinition
	{
		/// <summary>
		/// Because values are taken as object here, typed definitions add overloads taking bool,
		/// double, int or string.
		/// </summary>
		bool Contains(object value);
		bool Contains(object value, string description);
		IEnumWithDescriptionItem AddItem(object value, string description = null);
		bool RemoveItem(object value);
		IEnumWithDescriptionPropertyValue AssignEnumWithDescriptionPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumWithDescriptionItem value);
		void AssignEnumWithDescriptionPropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, IEnumWithDescriptionItem value);
		IEnumWithDescriptionPropertyValue AssignEnumWithDescriptionPropertyValue(IPropertyValueOwner owner, IContract contract, IEnumWithDescriptionPropertyValueData data);
		IEnumWithDescriptionPropertyValueData CreateEnumWithDescriptionPropertyValueData(IEnumWithDescriptionItem value);
		/// <summary>
		/// Typed definitions redeclare Items with their own item type, which hides this base-typed
		/// collection.
		/// </summary>
		IModelCollection<IEnumWithDescriptionItem> Items { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyDefinition WrapperEnumWithDescriptionPropertyDefinition { get; }
	}
}
