using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Начальное событие бизнес-процесса.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface IStartEvent : IBusinessProcessItem
	{
		/// <summary>
		/// Объект обёртки.
		/// </summary>
		Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IStartEvent WrapperStartEvent { get; }
	}
}
