using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Строка таблицы точек зрения конструктора объектов классификатора.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpointFactoryTableRow : IPropertyOwner, IDeleteableApiObject, ICodeableApiObject
{
    string AbsoluteCode { get; }
	/// <summary>
	/// Таблица, которой принадлежит строка.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IViewpointFactoryTable ViewpointFactoryTable { get; }
	
	/// <summary>
	/// Представление класса в слое <see cref="IViewpointFactoryTableRow"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpointFactoryTableRow"/>. 
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow WrapperViewpointFactoryTableRow { get; }
}
