using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using WrapperConcept = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Концепция. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IConcept : IContract, IPropertyOwnerScope
	{
		#region Подчиненные объекты
		
		/// <summary>
		/// Источники свойств супердержателей.
		/// </summary>
		IModelCollection<IPropertySource> PropertySources { get; }

		/// <summary>
		/// Назначения.
		/// </summary>
		IModelCollection<IConceptAppointer> Appointers { get; }
		
		#endregion
		
		#region Подчиненные связи
		
		/// <summary>
		/// Родительская концепция
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IConcept SuperConcept { get; }

		/// <summary>
		/// Дочерние концепции
		/// </summary>
		IModelCollection<IConcept> SubConcepts { get; }
		
		/// <summary>
		/// Источники свойств
		/// </summary>
		IModelCollection<IConceptPropertySource> ConceptPropertySources { get; }
		
		#endregion

		#region Вычисляемые поля
		
		/// <summary>
		/// Статистика
		/// </summary>
		IReadOnlyList<IStatisticItem> Statistic { get; }

		/// <summary>
		/// Вспомогательное свойство: коллекция всех родительских концепций
		/// </summary>
		IModelCollection<IConcept> AllSuperConcepts { get; }

		/// <summary>
		/// Вспомогательное свойство: коллекция всех дочерних концепций
		/// </summary>
		IModelCollection<IConcept> AllSubConcepts { get; }

		#endregion

		#region Методы

		/// <summary>
		/// Получить источник свойств данной концепции для заданного источника свойств супер-концепции. 
		/// </summary>
		/// <param name="propertySource">Источник свойств, для которого необходимо найти связанный с ним источник свойств данной концепции. </param>
		/// <returns>Найденный источник свойств. </returns>
		IConceptPropertySource GetConceptPropertySource(IPropertySource propertySource);

		/// <summary>
		/// Получить источник свойств данной концепции по определению свойства 
		/// </summary>
		/// <param name="propertyDefinition">Определение свойства</param>
		IConceptPropertySource GetConceptPropertySource(IPropertyDefinition propertyDefinition);

		/// <summary>
		/// Получить источник свойств данной концепции по символьному коду определения свойства 
		/// </summary>
		IConceptPropertySource GetConceptPropertySource(string propDefCode);
		
		/// <summary>
		/// Проверка является ли otherConcept родителем данной
		/// </summary>
		bool IsKindOf(IConcept otherConcept);

		/// <summary>
		/// Получить отношение назначения состоящего в группе на концепцию текущего назначателя
		/// (т.е. фактическое определение назначения требования состоящего в группе на концепцию для текущего назначателя)
		/// </summary>
		/// <param name="group"></param>
		/// <returns>отношение назначения</returns>
		IAppointedConcept GetAppointedConcept(IGroup group);
		
		#endregion
		#region Создание объекта

		/// <summary>
		/// Создает новый объект и подчиненные карточки.
		/// </summary>		
		/// <param name="storageType">Хранение объекта: временное или постоянное.</param>
		IConcept CreateSubConcept(string name, string code = null, string description = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

		#endregion
		#region Удаление объекта
		
		/// <summary>
		/// Удалить концепцию вместе с подконцепциями
		/// </summary>
		[MetaOperationOptions(OperationOptions.Unsafe)]
		void DeleteWithSubConcepts();

		#endregion

		#region Методы доступа к Wrapper'у

		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		WrapperConcept WrapperConcept { get; }

		#endregion
	}
}
