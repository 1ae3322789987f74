using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{	
	/// <summary>
	/// Назначатель концепции. 
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IConceptAppointer : IApiObject
	{
		#region Подчиненные связи
		
		/// <summary>
		/// Назначения на концепции.
		/// </summary>
		IModelCollection<IAppointedConcept> AppointedConcepts { get; }

		/// <summary>
		/// Включая наследованные назначения.
		/// </summary>
		IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

		/// <summary>
		/// Действующие назначения с учетом векторов (если они есть).
		/// </summary>
		IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }
		
		/// <summary>
		/// Назначенные концепции.
		/// </summary>
		IModelCollection<IConcept> Concepts { get; }

		/// <summary>
		/// Супер-назначатель
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IConceptAppointer SuperAppointer { get; }

		/// <summary>
		/// Подчиненные назначатели
		/// </summary>
		IModelCollection<IConceptAppointer> SubAppointers { get; }
		
		#endregion
		
		#region Атрибуты
		
		/// <summary>
		/// Инверсный порядок.
		/// </summary>
		[MetaMemberType(MemberTypes.Attribute)]
		bool IsReverseOrder { get; set; }
		
		#endregion
		#region Методы
		

		/// <summary>
		/// Назначить концепцию. 
		/// </summary>
		/// <param name="concept">Назначаемая концепция</param>
		/// <returns>Отношение назначения.</returns>
		[MetaOperationOptions(OperationOptions.Unsafe)]
		IAppointedConcept AddAppointedConcept(IConcept concept);

		/// <summary>
		/// Отменить назначение концепции. 
		/// </summary>
		/// <param name="concept">Концепция, отменяемая в назначении. </param>
		[MetaOperationOptions(OperationOptions.Unsafe)]
		bool RemoveAppointedConcept(IConcept concept);

		/// <summary>
		/// Отменить назначение концепции и ее реализации. 
		/// </summary>
		/// <param name="concept">Концепция, отменяемая в назначении. </param>
		[MetaOperationOptions(OperationOptions.Unsafe)]
		bool RemoveConceptAndItsOwnRealizations(IConcept concept);
		
		/// <summary>
		/// Получить назначение концепции в текущем назначателе
		/// </summary>
		/// <param name="concept">концепция</param>
		/// <returns>назначение концепции в текущем назначателе</returns>
		IAppointedConcept GetAppointedConcept(IConcept concept);

		/// <summary>
		/// Получить перекрытие назначения, если есть
		/// </summary>
		/// <param name="appointedConcept">Перекрытое назначение</param>
		/// <returns>Перекрывающее назначение</returns>
		IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept);
		
		#endregion
		
		#region Методы доступа к Wrapper'у
		
		/// <summary>
		/// Обертка над объектом.
		/// </summary>
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer { get; }
		
		#endregion
	}
}
