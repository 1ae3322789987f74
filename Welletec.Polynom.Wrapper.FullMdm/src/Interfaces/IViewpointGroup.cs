using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Группа точек зрения.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IViewpointGroup : IBaseGroup, IDeleteableApiObject, ILocateableApiObject, IStructureItemWithSecurity, IPropertyOwnerScope, IConceptAppointer, IFormulaAppointer, IGroupWithSecurity
{
	int IconCode { get; set; }
	IModelCollection<IViewpointGroup> ViewpointGroups { get; }
	IGroupSecurity Security { get; }
	/// <summary>
	/// Точки зрения, находящиеся непосредственно внутри этой группы.
	/// </summary>
	IModelCollection<IViewpoint> Viewpoints { get; }

	/// <summary>
	/// Каталог точек зрения, в котором находится эта группа.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IViewpointCatalog ParentCatalog { get; }

	/// <summary>
	/// Родительская группа точек зрения группы.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IViewpointGroup ParentGroup { get; }
	
	/// <summary>
	/// Представление класса в слое <see cref="IViewpointGroup"/> для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса <see cref="IViewpointGroup"/>. 
	/// </remarks>
	Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup WrapperViewpointGroup { get; }

	/// <summary>
	/// Создает группу точек зрения в данном каталоге или группе.
	/// </summary>
	/// <param name="name">Имя группы.</param>
	/// <param name="iconCode">Код пиктограммы группы.</param>
	/// <param name="id">Идентификатор группы. Если не задан, будет сгенерирован автоматически.</param>
	/// <param name="storageType">Где будет храниться группа: <see cref="Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent"/> - в каталоге на диске, <see cref="Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Temporary"/> - во временном каталоге.</param>
	/// <returns>Созданная группа.</returns>
	IViewpointGroup CreateViewpointGroup(string name, int? iconCode = null, Guid? id = null,
		ObjectStorageType storageType = ObjectStorageType.Persistent);

	/// <summary>
	/// Создает точку зрения в группе.
	/// </summary>
	/// <param name="name">Имя точки зрения.</param>
	/// <param name="id">Идентификатор. Если не задать, то автоматически будет присвоен новый идентификатор.</param>
	/// <param name="storageType">Где будет храниться точка зрения: <see cref="ObjectStorageType.Persistent"/> - в каталоге на диске, <see cref="ObjectStorageType.Temporary"/> - во временном каталоге.</param>
	/// <param name="protection">Режим защиты точки зрения.</param>
	/// <returns>Созданная точка зрения.</returns>
	IViewpoint CreateViewpoint(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent,
		Protection protection = Protection.None);

	/// <summary>
	/// Создает копию данной группы внутри другой группы.
	/// </summary>
	/// <param name="groupOwner">Группа-назначение.</param>
	/// <param name="nameOfTheCopy">Наименование копии группы.</param>
	/// <param name="options">Параметры копирования классификационного элемента (группы).</param>
	/// <returns>Группа - копия.</returns>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	IViewpointGroup CopyTo(IViewpointGroupOwner groupOwner, string nameOfTheCopy, ClassificationCopyingOptions options = ClassificationCopyingOptions.None);

	/// <summary>
	/// Проверяет возможность переноса группы в указанную группу-владельца.
	/// </summary>
	/// <param name="groupOwner">Группа-владелец, в которую необходимо перенести группу. Проверяется возможность переноса.</param>
	/// <returns><see langword="true"/>, если перенос возможен; <see langword="false"/> - в противном случае.</returns>
	bool CanMoveTo(IViewpointGroupOwner groupOwner);
	
	/// <summary>
	/// Переносит группу в указанную группу-владельца. Если перенос возможен только при использовании каталогов как владельцев, то переданный владелец получает статус каталога.
	/// Группа будет очищена - не будут содержаться вложенные пустые группы, идентификаторы и коды будут сгенерированы
	/// вновь. Поэтому, для будущего перемещения обратно сохранять идентификаторы и пиктограммы следует отдельно.
	/// </summary>
	/// <remarks>
	/// Перед перемещением группы следует проверить возможность переноса с помощью метода <see cref="CanMoveTo"/>. 
	/// </remarks>
	/// <param name="groupOwner">Группа-владелец, в которую необходимо перенести группу.</param>
	[MetaOperationOptions(OperationOptions.Unsafe)]
	void MoveTo(IViewpointGroupOwner groupOwner);
}
