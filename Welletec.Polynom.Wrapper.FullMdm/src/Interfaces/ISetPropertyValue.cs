using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Значение свойства множества для его владельца в контракте.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISetPropertyValue : IPropertyValue, ISetPropertyValueData
	{
		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue WrapperSetPropertyValue { get; }
	}

	/// <summary>
	/// Специфичное интерфейс для множества значений.
	/// </summary>
	public interface ISetPropertyValueData : IPropertyValueData
	{
		/// <summary>
		/// Текущее значение.
		/// </summary>
		IList<string> Values { get; }
	}
}
