using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Точка зрения.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpoint : IPropertyOwner, ILocateableApiObject, IAbleToBeRecent, IAbleToHaveElementFactoryLocation, IDeleteableApiObject, IAbleToHaveChangeableName, ISerialNumberOwner
{
    string Description { get; }
	/// <summary>
	/// Группа, в состав которой входит текущая точка зрения.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IViewpointGroup OwnerGroup { get; set; }

	/// <summary>
	/// Элементы, входящие в состав текущей точки зрения.
	/// </summary>
	IModelCollection<IElement> Elements { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IViewpoint"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpoint"/>. 
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint WrapperViewpoint { get; }

	/// <summary>
	/// Добавляет элемент в точку зрения.
	/// </summary>
	/// <param name="element">Элемент.</param>
	/// <remarks>
	/// Для выполнения операции требуется <see cref="IRightsCategory.TranslatedInternal"/>.
	/// Для выполнения операции требуются права обеспечения.
	/// </remarks>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	void LinkElement(IElement element);

	/// <summary>
	/// Добавляет элементы в точку зрения.
	/// </summary>
	/// <param name="elements">Элементы.</param>
	/// <remarks>
	/// Для выполнения операции требуется <see cref="IRightsCategory.TranslatedInternal"/>.
	/// Для выполнения операции требуются права обеспечения.
	/// </remarks>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	void LinkElements(IEnumerable<IElement> elements);

	/// <summary>
	/// Удаляет элемент из точки зрения.
	/// </summary>
	/// <param name="element">Элемент.</param>
	/// <remarks>
	/// Для выполнения операции требуется <see cref="IRightsCategory.TranslatedInternal"/>.
	/// Для выполнения операции требуются права обеспечения.
	/// </remarks>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	void UnlinkElement(IElement element);

	/// <summary>
	/// Удаляет элементы из точки зрения.
	/// </summary>
	/// <param name="elements">Элементы.</param>
	/// <remarks>
	/// Для выполнения операции требуется <see cref="IRightsCategory.TranslatedInternal"/>.
	/// Для выполнения операции требуются права обеспечения.
	/// </remarks>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	void UnlinkElements(IEnumerable<IElement> elements);

	/// <summary>
	/// Создает копию точки зрения в группе.
	/// </summary>
	/// <param name="destinationGroup">Группа-назначение для хранения точки зрения-копии.</param>
	/// <param name="nameOfTheCopy">Наименование созданной копии.</param>
	/// <param name="options">Параметры копирования классификационного элемента (точки зрения).</param>
	/// <returns>Точка зрения - копия.</returns>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	IViewpoint CopyTo(IViewpointGroup destinationGroup, string nameOfTheCopy,
		ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None);

	/// <summary>
	/// Получает путь до файла предпросмотра точки зрения.
	/// </summary>
	/// <param name="customParameterValues">Дополнительные параметры для построения вида.</param>
	/// <returns>Путь до файла предпросмотра точки зрения. Пустая строка, если не удалось получить путь до предпросмотра.</returns>
	string GetPreviewPath(IDictionary<IContractPropertySource, IPropertyValueData>? customParameterValues = null);

	/// <summary>
	/// Получает путь до файла некоторого формата.
	/// </summary>
	/// <param name="fileFormat">Требуемый формат.</param>
	/// <param name="customParameterValues">Дополнительные параметры для построения вида.</param>
	/// <returns>Путь до файла некоторого формата. Пустая строка, если не удалось получить путь до файла.</returns>
	string GetSpecificFormatPath(ViewpointFileFormat fileFormat,
		IDictionary<IContractPropertySource, IPropertyValueData>? customParameterValues = null);
}
