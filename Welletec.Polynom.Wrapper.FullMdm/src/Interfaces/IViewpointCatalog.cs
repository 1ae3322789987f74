using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Каталог точек зрения.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpointCatalog : IBaseCatalog, IAbleToHaveChangeableName, ILocateableApiObject, IStructureItemWithSecurity, IPropertyOwnerScope, IConceptAppointer, IFormulaAppointer
{
    Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IViewpointGroup> ViewpointGroups { get; }
	string ClassId { get; }
	/// <summary>
	/// Справочник, которому принадлежит каталог.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IReference Reference { get; }

	/// <summary>
	/// Представление класса в слое <see cref="IViewpointCatalog"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpointCatalog"/>. 
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog WrapperViewpointCatalog { get; }

	/// <summary>
	/// Создает группу точек зрения в данном каталоге или группе.
	/// </summary>
	/// <param name="name">Имя группы.</param>
	/// <param name="iconCode">Код пиктограммы группы.</param>
	/// <param name="id">Идентификатор группы. Если не задан, будет сгенерирован автоматически.</param>
	/// <param name="storageType">Где будет храниться группа: <see cref="ObjectStorageType.Persistent"/> - в каталоге на диске, <see cref="ObjectStorageType.Temporary"/> - во временном каталоге.</param>
	/// <returns>Созданная группа.</returns>
	IViewpointGroup CreateViewpointGroup(string name, int? iconCode = null, Guid? id = null,
		ObjectStorageType storageType = ObjectStorageType.Persistent);
}
