using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using WrapperContract = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Карточка. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IContract : IAbsoluteCodeableApiObject, IAbleToHaveName, ICodeableApiObject, IAbleToHaveId, IAbleToHaveDescription
	{
		#region Производные связи
		
		/// <summary>
		/// Все источники свойств. 
		/// </summary>
		IModelCollection<IPropertySource> AllPropertySources { get; }

		/// <summary>
		/// Все источники свойств карточки. 
		/// </summary>
		IModelCollection<IContractPropertySource> ContractPropertySources { get; }
		

		#endregion
		#region Методы
		
		/// <summary>
		/// Проверяет возможность создания источника свойств
		/// </summary>
		/// <param name="definition">определение свойство</param>
		/// <returns>Создать можно</returns>
		bool CanCreatePropertySource(IPropertyDefinition definition);
		
		/// <summary>
		/// Проверяет возможность создания источника свойств
		/// </summary>
		bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource);
		
		/// <summary>
		/// Проверяет возможность создания источника свойств
		/// </summary>
		bool CanCreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd);
		
		/// <summary>
		/// Создат источник свойств и источник характеристик
		/// </summary>
		/// <param name="definition">определение свойства</param>
		/// <param name="id">Id для создаваемого объекта. Если не задан - генерируется в конструкторе сущности</param>
		/// <returns>Источник свойств</returns>
		IPropertySource CreatePropertySource(IPropertyDefinition definition, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);
		
		/// <summary>
		/// Создание объектов из родительской карточки
		/// </summary>
		IPropertySource CreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);
		
		/// <summary>
		/// Создание источника свойств для связи с существующим источником свойств из других карточек. 
		/// </summary>
		IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);
		
		/// <summary>
		/// Удалить источник свойств по источнику свойств. 
		/// </summary>        
		[MetaOperationOptions(OperationOptions.Unsafe)]
		bool DeletePropertySource(IPropertySource propertySource);
				
		/// <summary>
		/// Получить источник свойств по определению свойств. 
		/// </summary>
		/// <param name="propDefCode">Символьный код определения свойств.</param>
		/// <returns>Найденный источник свойств.</returns>
		IPropertySource GetPropertySource(string propDefCode);
				
		/// <summary>
		/// Получить реализацию данной карточки объектом, в котором она "спрятана". 
		/// </summary>
		/// <param name="propertyOwner">Объект, в котором "спрятана" реализация.</param>
		/// <returns>Найденная реализация карточки.</returns>
		IContractRealization GetContractRealization(IPropertyOwner propertyOwner);


		/// <summary>
		/// Получить источник свойств данного объекта для заданного источника свойств. 
		/// </summary>
		/// <param name="propertySource">Источник свойств, для которого необходимо найти связанный с ним источник свойств данного объекта. </param>
		/// <returns>Найденный источник свойств. </returns>
		IContractPropertySource GetContractPropertySource(IPropertySource propertySource);
		#endregion

		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperContract WrapperContract { get; }

		#endregion
	}
}
