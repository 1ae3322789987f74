using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Экземпляр бизнес-процесса ведения маршрута.
    /// Сам по себе данный объект не несет в себе полезную нагрузку задания, его основная задача - информировать вызывающий код 
    /// о текущем состоянии процесса в стереотипизированом виде.
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IBusinessProcessDisplayItemStored : IApiObject
	{
		/// <summary>
		///Обертывает BusinessProcessDisplayItemStored
		///</summary>         
		new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored WrapperBusinessProcessDisplayItemStored {get;}

    	/// <summary>
		///дата завершения данной задачи
		///</summary>   
		System.DateTime DateOfCompletion {get;}

		/// <summary>
		/// The user task this stored display record refers to; it is exposed read-only, so changing
		/// the task goes through the task itself rather than through this stored copy.
		/// </summary>
		IUserTask UserTask {get;}
	}
}
