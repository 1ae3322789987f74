/*
 * Declares an assigned string enum value and its data-only counterpart. The value adds the
 * property-value contract and the wrapped object to the data.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	using System;
	using Welletec.Polynom.Common.Values.EnumWithDescription.String;
	using PListenerCount = System.Int64;
	
	
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IEnumStringPropertyValue: IEnumWithDescriptionPropertyValue, IEnumStringPropertyValueData
	{
		/// <summary>
		/// This hides the data interface's Value, typed as the common-values string item. Through
		/// IEnumStringPropertyValueData, that type is returned instead.
		/// </summary>
		IEnumStringItem Value { get; }
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue WrapperEnumStringPropertyValue { get; }
	}
	
	public interface IEnumStringPropertyValueData : IEnumWithDescriptionPropertyValueData
	{
		Welletec.Polynom.Common.Values.EnumWithDescription.String.IEnumStringItem Value { get; }
	}
}
