using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
    /// Контекст процесса.
    /// Для подзадачи TaskSubWorkflow, контекст вложенного процесса составляется на основании контекста родительского процесса.
    /// Это позволяет свободно передавать данные из родительского проиесса в дочерний и обратно, связывая нужные нам объекты.
    /// Также это позволяет быть уверенным, что бы выбор значений выполнялся только из список соответствующего контэнта.
    ///</summary>

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public partial interface IBusinessProcessContext : IApiObject
	{
		/// <summary>
		///Обертывает BusinessProcessContext
		///</summary>         
		new Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessContext WrapperBusinessProcessContext {get;}
	}
}
