/*
 * Declares an assigned double enum value and its data-only counterpart. The value adds the
 * property-value contract and the wrapped object to the data interface.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Common.Values.EnumWithDescription.Double;
    using PListenerCount = System.Int64;
    
    
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumDoublePropertyValue: IEnumWithDescriptionPropertyValue, IEnumDoublePropertyValueData
	{
		/// <summary>
		/// This hides the data interface's Value, typed as the common-values double item. Accessed
		/// through IEnumDoublePropertyValueData, that other type is returned.
		/// </summary>
		IEnumDoubleItem Value { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue WrapperEnumDoublePropertyValue { get; }
	}
	
	public interface IEnumDoublePropertyValueData : IEnumWithDescriptionPropertyValueData
	{
		Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem Value { get; }
	}
}
