/*
 * Declares an assigned plain enum value and its data counterpart, which carries the value as a
 * single string.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumPropertyValue: IPropertyValue, IEnumPropertyValueData
	{
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue WrapperEnumPropertyValue { get; }
	}
	
	public interface IEnumPropertyValueData : IPropertyValueData
	{
		/// <summary>
		/// The value is a raw string here, not an item object as in the described variants.
		/// </summary>
		string Value { get; }
	}
}
