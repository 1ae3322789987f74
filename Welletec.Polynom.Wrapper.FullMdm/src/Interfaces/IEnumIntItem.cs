/*
 * Declares an integer enumeration item. It joins the wrapper's described-item contract with the
 * common-values int item interface and exposes the underlying wrapper item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumIntItem: IEnumWithDescriptionItem, Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem
	{
		/// <summary>
		/// The MemberTypes.Attribute tag classifies this settable int Value for the metadata
		/// attributes.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		int Value { get; set; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem WrapperEnumIntItem { get; }
	}
}
