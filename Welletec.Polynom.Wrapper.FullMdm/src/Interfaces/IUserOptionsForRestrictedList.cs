using System.Runtime.CompilerServices;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Представляет пользовательские настройки для ограничения для списка ограничения отображения и обработки каталогов.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IUserOptionsForRestrictedList : IApiObject
{
	/// <summary>Включен ли список для пользователя.
	/// </summary>
	[MetaMemberType(MemberTypes.DerivedAttribute)]
	bool IsEnabled { get; set; }
	
	/// <summary>Является ли список обязательным для пользователя.
	/// </summary>
	[MetaMemberType(MemberTypes.DerivedAttribute)]
	bool IsMandatory { get; }

	/// <summary>
	/// Ограничивающий список.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IRestrictedList RestrictedList { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IUserOptionsForRestrictedList"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IUserOptionsForRestrictedList"/>.
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList WrapperUserOptionsForRestrictedList { get; }
}
