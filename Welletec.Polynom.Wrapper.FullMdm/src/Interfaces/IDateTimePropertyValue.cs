using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperDateTimePropertyValue = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Значение характеристики с типом "Дата". 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IDateTimePropertyValue : IPropertyValue, IDateTimePropertyValueData
	{
		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperDateTimePropertyValue WrapperDateTimePropertyValue { get; }

		#endregion
	}
	
	/// <summary>
	/// Данные для создания значения типа "Дата" 
	/// </summary>
	public interface IDateTimePropertyValueData : IPropertyValueData
	{
		/// <summary>
		/// Значение даты.
		/// </summary>
		/// <remarks>Если <see cref="UseTime"/> = <see langword="false"/>, то считается, что у даты нет времени, поэтому время (в точности **.**.**** 00:00:00.000) необходимо устанавливать и в конструкторе!</remarks>
		DateTime Value { get; }


		/// <summary>
		/// Использовать ли время в значении даты.
		/// </summary>
		bool UseTime { get; }
	}
}
