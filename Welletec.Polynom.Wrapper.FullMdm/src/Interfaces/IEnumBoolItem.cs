/*
 * Declares a boolean enumeration item. It joins the wrapper's described-item contract with the
 * common-values boolean item interface and exposes the underlying wrapper item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumBoolItem: IEnumWithDescriptionItem, Welletec.Polynom.Common.Values.EnumWithDescription.Bool.IEnumBoolItem
	{
		/// <summary>
		/// The MemberTypes.Attribute tag classifies this settable bool Value for the metadata
		/// attributes.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool Value { get; set; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem WrapperEnumBoolItem { get; }
	}
}
