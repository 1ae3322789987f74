using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Определение для BusinessProcessItem.
    /// Определение хранит настройки для свойств, которые будут задавться в экземпляре при создании BusinessProcessItem по данному определению.
    /// Также определение задает описание действий, которые нужно выполнить после завершения BusinessProcessItem, что определяет дальнейший сценарий выполнения процесса.
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IBusinessProcessItemDefinition : IApiObject
	{

    	/// <summary>
		/// Линии бизнес-процесса к которой принадлежит определение 
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		ILaneDefinition LaneDefinition {get;}

    	/// <summary>
		/// Следующие действия 
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IBusinessProcessItemDefinition> NextNodes {get;}

		/// <summary>
		///Обертывает BusinessProcessItemDefinition
		///</summary>         
		new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessItemDefinition WrapperBusinessProcessItemDefinition {get;}
	}
}
