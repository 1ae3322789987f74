/*
 * Declares an assigned int enum value and its data-only counterpart. The value adds the
 * property-value contract and the wrapped object to the data.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Common.Values.EnumWithDescription.Int;
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumIntPropertyValue: IEnumWithDescriptionPropertyValue, IEnumIntPropertyValueData
	{
		/// <summary>
		/// This hides the data interface's Value, which is typed as the common-values int item.
		/// Through IEnumIntPropertyValueData, that type is returned.
		/// </summary>
		IEnumIntItem Value { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue WrapperEnumIntPropertyValue { get; }
	}
	
	public interface IEnumIntPropertyValueData : IEnumWithDescriptionPropertyValueData
	{
		Welletec.Polynom.Common.Values.EnumWithDescription.Int.IEnumIntItem Value { get; }
	}
}
