using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Узел процесса. Базовый тип, представляющий любую из задач процесса.
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IBusinessProcessItem : IApiObject
	{
		/// <summary>
		///Обертывает BusinessProcessItem
		///</summary>         
		new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessItem WrapperBusinessProcessItem {get;}

    	/// <summary>
		/// Линия 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		ILane Lane {get;}

    	/// <summary>
		/// Процесс 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IBusinessProcess BusinessProcess {get;}

    	/// <summary>
		/// Определение 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IBusinessProcessItemDefinition Definition {get;}

    	/// <summary>
		/// Следующие узлы 
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IBusinessProcessItem> NextNodes {get;}


		/// <summary>
		///Методы связанные с NextNodes
		///</summary>
		/// <param name="nextNode">Элемент типа IBusinessProcessItem</param>
		void AddNextNode(IBusinessProcessItem nextNode);
   	}
}
