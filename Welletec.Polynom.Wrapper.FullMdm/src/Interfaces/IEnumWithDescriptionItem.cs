/*
 * Declares the base for described enum items. The bool, double, int and string item interfaces
 * here all extend it, adding a settable Description to the row-item and common-values contracts.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumWithDescriptionItem: IRowPropertyDefinitionItem, Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem
	{
		/// <summary>
		/// Description is tagged MemberTypes.Attribute, like the typed Value properties of the
		/// derived items.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string Description { get; set; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem WrapperEnumWithDescriptionItem { get; }
	}
}
