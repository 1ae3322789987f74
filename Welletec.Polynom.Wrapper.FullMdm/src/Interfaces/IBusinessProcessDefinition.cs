using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Определение бизнес-процесса.
    /// Бизнес-процесс представляет собой поддерево, где корнем является определение бизнес-процесса BusinessProcessDefinition.
    /// Кроме корня, в поддерево входят два узла BusinessProcessItemDefinition, представляющих начальное и конечное состояния. 
    /// А так же набор узлов UserTaskDefinition, MethodTaskDefinition, SubWorkflowTaskDefinition и DecisionDefinition, составляющих основное определение процесса.
    /// Каждый такой узел имеет весь набор функциональности для связывания с другими узлами предыдущим и следующим узлами. 
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IBusinessProcessDefinition : IApiObject
	{

		/// <summary>
		///Обертывает BusinessProcessDefinition
		///</summary>         
		new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition WrapperBusinessProcessDefinition {get;}

    	/// <summary>
		/// Начало процесса 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IStartEventDefinition StartEvent {get;}

    	/// <summary>
		/// Завершение процесса 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IFinishEventDefinition FinishEvent {get;}

    	/// <summary>
		/// Линии процесса 
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ILaneDefinition> Lanes {get;}



	}
}
