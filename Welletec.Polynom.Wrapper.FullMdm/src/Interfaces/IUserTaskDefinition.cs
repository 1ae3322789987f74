using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Задача пользователя.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IUserTaskDefinition : IAbleToHaveName, IBusinessProcessItemDefinition,
	IBusinessProcessItemDefinitionWithInputCommand
{
	/// <summary>
	/// Представление класса в слое <see cref="IUserTaskDefinition"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IUserTaskDefinition"/>.
	/// </remarks>
	Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IUserTaskDefinition WrapperUserTaskDefinition { get; }
}
