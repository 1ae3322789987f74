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
	public partial interface IBusinessProcessDisplayItem : IDeleteableApiObject
	{

    	/// <summary>
		///Текущий исполнитель
		///</summary>   
     	[MetaMemberType(MemberTypes.Role)]
		IUser CurrentAccountableUser {get;set;}

    	/// <summary>
		///Можно ли задать исполнителя для задачи?
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool CanSetCurrentAccountableUser {get;}

    	/// <summary>
		///Вид работ
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		string NatureOfWork {get;}

    	/// <summary>
		///Имя задачи
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		string TaskName {get;}

    	/// <summary>
		///Is completed?
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool IsCompleted {get;}

    	/// <summary>
		///дата завершения данной задачи
		///</summary>   
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		System.DateTime DateOfCompletion {get;}

     	/// <summary>
     	/// CanDelete is derived by the model rather than stored, so callers should read it before
     	/// deleting this item instead of caching it; it sits beside the accountable-user members,
     	/// which change through the model as well.
     	/// </summary>
     	[MetaMemberType(MemberTypes.DerivedAttribute)]
		bool CanDelete {get;}

    	/// <summary>
		/// Доступные пользователи в качестве исполнителя для текущей задачи 
		///</summary>        
		Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IUser> AvailableAccountableUsers {get;}

		/// <summary>
		///Обертывает BusinessProcessDisplayItem
		///</summary>         
		new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem WrapperBusinessProcessDisplayItem {get;}
	}
}
