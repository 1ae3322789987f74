using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;
/// <summary>
/// Определение таблицы точек зрения конструктора объектов классификатора.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpointFactoryTable : IPropertyOwnerScope, IDeleteableApiObject, IConceptAppointer
{
	/// <summary>
	/// Строка таблицы конструктора, которой принадлежит таблица.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IElementFactoryTableRow ElementFactoryTableRow { get; }

	/// <summary>
	/// Строки таблицы.
	/// </summary>
	IModelCollection<IViewpointFactoryTableRow> ViewpointFactoryTableRows { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IViewpointFactoryTable"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpointFactoryTable"/>.
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTable WrapperViewpointFactoryTable { get; }

	/// <summary>
	/// Создать новую строку в таблице.
	/// </summary>
	/// <returns>Строка таблицы.</returns>
	IViewpointFactoryTableRow CreateViewpointFactoryTableRow();
}
