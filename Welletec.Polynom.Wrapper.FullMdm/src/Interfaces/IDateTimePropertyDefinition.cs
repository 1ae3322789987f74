using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using WrapperDateTimePropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Свойства с типом Дата. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IDateTimePropertyDefinition : IPropertyDefinition
	{
		#region Методы

		/// <summary>
		/// Присвоить значение характеристике с типом "Дата" данному объекту. 
		/// </summary>
		/// <param name="owner">Объект, которому следует присвоить значение. </param>
		/// <param name="contract">Карточка свойств.</param>
		/// <param name="value">Присваиваемое значение. </param>
		/// <param name="useTime">Использовать ли время в значении даты.</param>
		/// <returns>Созданное значение.</returns>
		IDateTimePropertyValue AssignDateTimePropertyValue(IPropertyValueOwner owner, IContract contract, DateTime value, bool useTime = false);

		/// <summary>
		/// Присвоить значение характеристике с типом "Дата" данному объекту. 
		/// </summary>
		/// <param name="owner">Объект, которому следует присвоить значение. </param>
		/// <param name="contract">Карточка свойств.</param>
		/// <param name="value">Присваиваемое значение. </param>
		/// <param name="useTime">Использовать ли время в значении даты.</param>
		void AssignDateTimePropertyValue(IWideOperation wideOperation, IPropertyValueOwner owner, IContract contract, DateTime value, bool useTime = false);

		/// <summary>
		/// Присвоить значение характеристике с типом "Дата" данному объекту. 
		/// </summary>
		/// <param name="owner">Объект, которому следует присвоить значение. </param>
		/// <param name="contract">Карточка свойств.</param>
		/// <param name="data">Данные для присваивания значения. </param>
		/// <returns>Присвоенное значение.</returns>
		IDateTimePropertyValue AssignDateTimePropertyValue(IPropertyValueOwner owner, IContract contract, IDateTimePropertyValueData data);

        /// <summary>
        /// Создать данные с типом "Дата" для присваивания.
        /// </summary>
        /// <param name="value">значение даты.</param>
        /// <param name="useTime">Использовать ли время в дате. Если <see langword="false"/>, то считается, что дата без времени (в точности **.**.**** 00:00:00.000) </param>
        /// <returns>созданные данные.</returns>
        IDateTimePropertyValueData CreateDateTimePropertyValueData(DateTime value, bool useTime = false);

		#endregion
		
		#region Методы доступа к Wrapper'у


		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperDateTimePropertyDefinition WrapperDateTimePropertyDefinition { get; }

        #endregion
	}
}
