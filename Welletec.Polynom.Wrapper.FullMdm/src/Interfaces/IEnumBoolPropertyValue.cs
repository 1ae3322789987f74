/*
 * Declares an assigned boolean enum value and its data-only counterpart. The value interface
 * layers the property-value contract and the wrapped object on top of the data.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Common.Values.EnumWithDescription.Bool;
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumBoolPropertyValue: IEnumWithDescriptionPropertyValue, IEnumBoolPropertyValueData
	{
		/// <summary>
		/// This hides the data interface's Value, which is typed as the common-values item. Read
		/// through IEnumBoolPropertyValueData, the common-values type is returned instead.
		/// </summary>
		IEnumBoolItem Value { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue WrapperEnumBoolPropertyValue { get; }
	}
	
	public interface IEnumBoolPropertyValueData : IEnumWithDescriptionPropertyValueData
	{
		Welletec.Polynom.Common.Values.EnumWithDescription.Bool.IEnumBoolItem Value { get; }
	}
}
