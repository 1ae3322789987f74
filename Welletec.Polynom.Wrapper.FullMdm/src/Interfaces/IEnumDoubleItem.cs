/*
 * Declares a double enumeration item. It joins the wrapper's described-item contract with the
 * common-values double item interface and exposes the underlying wrapper item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumDoubleItem: IEnumWithDescriptionItem, Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem
	{
		/// <summary>
		/// The MemberTypes.Attribute tag classifies this settable double Value for the metadata
		/// attributes.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		double Value { get; set; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem WrapperEnumDoubleItem { get; }
	}
}
