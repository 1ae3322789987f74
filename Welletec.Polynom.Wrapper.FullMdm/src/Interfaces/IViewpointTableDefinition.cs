using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Определение таблицы точек зрения конструктора объектов классификатора.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpointTableDefinition : IPropertyOwner, IDeleteableApiObject
{
	/// <summary>
	/// Конструктор объектов, которому принадлежит определение таблицы.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IElementFactory ElementFactory { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IViewpointTableDefinition"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpointTableDefinition"/>.
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition WrapperViewpointTableDefinition { get; }
}
