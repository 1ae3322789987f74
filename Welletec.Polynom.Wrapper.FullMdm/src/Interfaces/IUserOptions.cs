using System;
using System.Runtime.CompilerServices;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

/// <summary>
/// Настройки конкретного пользователя.
/// </summary>
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
public interface IUserOptions : IApiObject
{
	/// <summary>Показывать только пригодные для работы объекты в задачах. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ViewApplicableOnly { get; set; }

	/// <summary>Автосохранение атрибутов создаваемых объектов. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ObjectsAutoSave { get; set; }

	/// <summary>Выполнять автоконструирование параметров n. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspAutoConjuration { get; set; }

	/// <summary>Вычислять размер ИСП по геометрии. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspAutoDimensionByGeometry { get; set; }

	/// <summary>Вывод уведомления об отсутствующей графической информации при смене материала. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspChangeMaterialMsg { get; set; }

	/// <summary>Восстановить выбор.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspRestoreSelect { get; set; }

	/// <summary>Выполнить позиционирование ИСП в 3D.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspPosLeader3D { get; set; }

	/// <summary>Создавать элементы спеццелей. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspCreateSpcObject { get; set; }

	/// <summary>Редактировать элементы спеццелей. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspEditSpcObject { get; set; }

	/// <summary>Подбирать размер таблички при открытии документа. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspOpenAutoSize { get; set; }

	/// <summary>Обновлять спец. требования (при изменении размеров, материала, кол-ва).</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool IspSpcRefresh { get; set; }

	/// <summary>Раскрывать все размеры детали в чертеже.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool OpenAllPartSizes { get; set; }

	/// <summary>Путь к каталогу запуска КОМПАС для выполнения команды "Инструментальная спецификация".</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	string IspStartUpLocation { get; set; }

	/// <summary>Путь к каталогу запуска КОМПАС для выполнения команды "Вставить в открытый документ".</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	string ImStartUpLocation { get; set; }

	/// <summary>Способ отбора объектов при вставке в открытый документ (по списку/по текущей классификации). </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ImSelectionMethod { get; set; }

	/// <summary>Максимальное кол-во объектов в списке последних выбранных для вставки.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	int ImLastSelectedMaxCount { get; set; }

	/// <summary>Проверять плотность прикрепленных полиномиальных объектов.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ImDensityCheck { get; set; }

	/// <summary>Проверять штриховки прикрепленных полиномиальных объектов.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ImHatchCheck { get; set; }

	/// <summary>Ограничить изменение обозначения документа.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ImLockStampEditing { get; set; }

	/// <summary>Делать активным окно КОМПАС при вставке объекта в документ.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ImShowMainWindow { get; set; }

	/// <summary>Как выполнять окраску в таблице Избранное.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	ApplyColor ImApplyColor { get; set; }

	/// <summary>Цветовая тема рабочего окна.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	ColorTheme ClientColorTheme { get; set; }

	/// <summary>Цветовая подсветка.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	ColorHighlight ClientColorHighlight { get; set; }

	/// <summary>Режим отображения групп.</summary>
	[MetaMemberType(MemberTypes.Attribute)]
	GroupDisplayMode DefaultGroupDisplayMode { get; set; }

	/// <summary>
	/// Минимальное количество непробельных символов (вводимых, но еще не найденных, без учета выбранных),
	/// которое необходимо ввести перед началом запуска процесса быстрого поиска в условиях.
	/// </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	int FastSearchStartSymbolsCount { get; set; }

	/// <summary>
	/// Корень избранного пользователя.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IFavoritesCatalog FavoritesCatalog { get; }

	/// <summary>
	/// Объекты последнего просмотра.
	/// </summary>
	IModelCollection<IAbleToBeRecent> Recent { get; }

	/// <summary>
	/// Сохраненные условия.
	/// </summary>
	IModelCollection<IStoredCondition> StoredConditions { get; }

	/// <summary>
	/// Дополнительные опции.
	/// </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	[Obsolete("Became obsolete in version 24")]
	IAdditionalUserOptions AdditionalUserOptions { get; }

	/// <summary>
	/// Представление класса в слое "Безопасность" для обращения к его статическим членам.
	/// </summary>
	/// <remarks>
	/// Не является частью MDM интерфейса.
	/// Используется для корректной работы статического интерфейса IUserOptions.
	/// </remarks>
	Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions WrapperUserOptions { get; }

	/// <summary>
	/// Возвращает корень избранного пользователя.
	/// </summary>
	/// <param name="options">Параметры вывода избранного.</param>
	/// <returns>Корень избранного пользователя.</returns>
	IFavoritesTree GetFavoritesTree(FavoritesTreeOptions options = FavoritesTreeOptions.ShowFavorites);

	/// <summary>
	/// Сохраняет указанный объект в таблице последних объектов пользователя.
	/// </summary>
	/// <param name="ableToBeRecent">Объект.</param>
	void PushRecent(IAbleToBeRecent ableToBeRecent);

	/// <summary>
	/// Удаляет указанный объект из таблицы последних объектов пользователя.
	/// </summary>
	/// <param name="ableToBeRecent">Объект.</param>
	/// <returns><see langword="true"/>, если объект был удален; в противном случае <see langword="false"/>.</returns>
	bool RemoveRecent(IAbleToBeRecent ableToBeRecent);

	/// <summary>
	/// Создает сохраненное условие. Не создает папку - если ownerScope является папкой, то её необходимо сохранить самостоятельно.
	/// Условие необходимо сохранить отдельно.
	/// </summary>
	/// <param name="name">Наименование условия.</param>
	/// <param name="complexCondition">Комплексное условие.</param>
	/// <param name="ownerScope">Папка условий или "Каталог" контракта сообщений.</param>
	/// <returns>Сохранённое условие.</returns>
	IStoredCondition CreateStoredCondition(string name, IComplexCondition complexCondition,
		IPropertyOwnerScope ownerScope);

	/// <summary>
	/// Дополнительные параметры конфигурации уведомлений для пользователя.
	/// </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	IUserNotificationOptions UserNotificationOptions { get; }

	/// <summary>
	/// Пользовательские настройки ограничивающих списков.
	/// </summary>
	[MetaMemberType(MemberTypes.Role)]
	IRestrictedListUserOptions RestrictedListUserOptions { get; }

	/// <summary>Показывать только группы, которые имеют хотя бы один объект в подчиненном иерархии классификаторе. </summary>
	[MetaMemberType(MemberTypes.Attribute)]
	bool ViewGroupsWithElementsOnly { get; set; }
}
