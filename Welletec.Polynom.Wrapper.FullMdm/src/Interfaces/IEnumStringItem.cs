/*
 * Declares a string enumeration item. It joins the wrapper's described-item contract with the
 * common-values string item interface and exposes the underlying wrapper item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumStringItem: IEnumWithDescriptionItem, Welletec.Polynom.Common.Values.EnumWithDescription.String.IEnumStringItem
	{
		/// <summary>
		/// The MemberTypes.Attribute tag classifies this settable string Value for the metadata
		/// attributes.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		string Value { get; set; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem WrapperEnumStringItem { get; }
	}
}
