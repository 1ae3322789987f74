using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Задача бизнес-процесса.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IUserTask : IBusinessProcessItem
{
	/// <summary>
	/// Представление класса в слое <see cref="IUserTask"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IUserTask"/>.
	/// </remarks>
	Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask WrapperUserTask { get; }

	/// <summary>
	/// Сохраненные состояния экземпляра макета задачи.
	/// </summary>
	IModelCollection<IBusinessProcessDisplayItemStored> BusinessProcessDisplayStoredItems { get; }
}
