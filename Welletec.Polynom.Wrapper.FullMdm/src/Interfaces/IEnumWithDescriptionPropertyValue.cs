/*
 * Declares the base assigned described enum value and its data counterpart, which holds the
 * selected common-values item.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumWithDescriptionPropertyValue: IPropertyValue, IEnumWithDescriptionPropertyValueData
	{
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue WrapperEnumWithDescriptionPropertyValue { get; }
	}
	
	public interface IEnumWithDescriptionPropertyValueData : IPropertyValueData
	{
		/// <summary>
		/// Typed data interfaces redeclare Value with their specific common-values item type, which
		/// hides this one.
		/// </summary>
		Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Value { get; }
	}
}
