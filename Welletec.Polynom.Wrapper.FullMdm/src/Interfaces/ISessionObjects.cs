using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
	/// <summary>
	/// Сессионные объекты. Класс, представляющий собой полный доступ к моделям данных Polynom.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	public interface ISessionObjects : IApiObject
	{
		/// <summary>
		/// Каталог определений свойств.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IPropDefCatalog PropDefCatalog { get; }

		/// <summary>
		/// Каталог определений связей.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		ILinkDefCatalog LinkDefCatalog { get; }

		/// <summary>
		/// Каталог формул.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IFormulaCatalog FormulaCatalog { get; }

		/// <summary>
		/// Корневой объект для журналирования.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IEventLogRoot EventLogRoot { get; }

		/// <summary>
		/// Полная метаинформация.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		IFullMetaInformation FullMetaInformation { get; }

		/// <summary>
		/// Менеджер тикетов.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		ITicketsManager TicketsManager { get; }

		/// <summary>
		/// Корневые концепты.
		/// </summary>
		IModelCollection<IConcept> RootConcepts { get; }

		/// <summary>
		/// Все концепты.
		/// </summary>
		IModelCollection<IConcept> AllConcepts { get; }

		/// <summary>
		/// Все измерения.
		/// </summary>
		IModelCollection<IMeasureEntity> AllMeasureEntities { get; }

		/// <summary>
		/// Все справочники.
		/// </summary>
		IModelCollection<IReference> AllReferences { get; }

		/// <summary>
		/// Все определения свойств.
		/// </summary>
		IModelCollection<IPropertyDefinition> AllPropertyDefinitions { get; }

		/// <summary>
		/// Все определения связей.
		/// </summary>
		IModelCollection<ILinkDefinition> AllLinkDefinitions { get; }

		/// <summary>
		/// Все контрактные источники свойств, у которых все свойства подлежат индексированию.
		/// </summary>
		IModelCollection<IContractPropertySource> AllIndexableContractPropertySources { get; }

		/// <summary>
		/// Все контрактные источники свойств, у которых публичен доступ хотя бы к одному свойству.
		/// </summary>
		IModelCollection<IContractPropertySource> AllPublicContractPropertySources { get; }

		/// <summary>
		/// Все ограниченные списки.
		/// </summary>
		IModelCollection<IRestrictedList> AllRestrictedLists { get; }

		/// <summary>
		/// Все группы.
		/// </summary>
		IModelCollection<IPropDefGroup> AllPropDefGroups { get; }

		/// <summary>
		/// Корневой объект для рассылки пользователям информации от администратора.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		INotificationSystem NotificationSystem { get; }

		/// <summary>
		/// Метод для проверки, были ли изменения загружены в сессионные объекты.
		/// </summary>
		bool CheckModified();


		/// <summary>
		/// Метод для получения служебных концептов системы.
		/// </summary>
		/// <param name="conceptKind">Тип служебного концепта.</param>
		IConcept GetKnownConcept(KnownConceptKind conceptKind);

		/// <summary>
		/// Метод для получения служебных определений свойств системы.
		/// </summary>
		/// <param name="definitionKind"> Тип служебного определения свойств.</param>
		IPropertyDefinition GetKnownPropertyDefinition(KnownPropertyDefinitionKind definitionKind);

		/// <summary>
		/// Метод для получения служебных определений связей системы.
		/// </summary>
		/// <param name="linkKind"> Тип служебного определения связей.</param>
		ILinkDefinition GetKnownLinkDefinition(KnownLinkDefinitionKind linkKind);

		/// <summary>
		/// Метод для получения известной роли.
		/// </summary>
		/// <param name="roleKind">Тип известной роли.</param>		
		IRole GetKnownRole(KnownRoleKind roleKind);

		/// <summary>
		/// Метод для получения известного права.
		/// </summary>
		/// <param name="permissionKind">Тип известного права.</param>
		IPermission GetKnownPermission(KnownPermissionKind permissionKind);

		/// <summary>
		/// Найти объект по его tcs-расположению.
		/// </summary>
		/// <param name="location">Строка tcs-расположения.</param>
		/// <param name="options">Параметры поиска.</param>
		/// <returns>Найденный объект.</returns>
		ILocateableApiObject Locate(string location, LocateOptions options = LocateOptions.None);

		/// <summary>
		/// Определить взаимное расположение объектов, соответствующих заданным tcs-путям.
		/// </summary>
		/// <param name="locationA">Tcs-путь объекта А.</param>
		/// <param name="locationB">Tcs-путь объекта В.</param>
		/// <returns>
		/// <list type="bullet">
		/// <item>
		/// Значение от -16 до -11, если объект В находится до объекта А;
		/// </item>
		/// <item>
		/// Значение от -16 до -11, если объекта В нет;
		/// </item>
		/// <item>
		/// 0, если tcs-пути всё же неизвестно указывают на одинаковые объекты;
		/// </item>
		/// <item>
		/// Значение от 11 до 16, если объект В находится после объекта А;
		/// </item>
		/// <item>
		/// Значение от 11 до 16, если tcs-пути эквивалентны, но объекта А нет;
		/// </item>
		/// </list>
		/// </returns>	
		int CompareLocations(string locationA, string locationB);

		/// <summary>
		/// Найти объекты по их tcs-расположению.
		/// </summary>
		/// <param name="options">Параметры поиска.</param>
		/// <param name="locations">Коллекция tcs-расположений.</param>
		/// <returns>Найденные объекты.</returns>
		IReadOnlyList<ILocateableApiObject> LocateObjects(IEnumerable<string> locations, LocateOptions options = LocateOptions.None);

		/// <summary>
		/// Метод, проверяющий, является ли строка tcs-расположением.
		/// </summary>
		/// <param name="location">Проверяемая строка.</param>
		bool IsValidLocation(string location);

		/// <summary>
		/// Метод, устраняющий неоднозначность tcs-расположения.
		/// </summary>
		/// <param name="location">Cтрока tcs-расположения.</param>
		string RepairLocation(string location);

		/// <summary>
		/// Метод, получающий объект по идентификатору.
		/// </summary>
		/// <typeparam name="T">Тип искомого объекта.</typeparam>
		/// <param name="objectId">Идентификатор искомого объекта.</param>
		T Get<T>(Guid objectId) where T : class, IAbleToHaveId;

		/// <summary>
		/// Метод, возвращающий объект по его идентификатору.
		/// </summary>
		/// <typeparam name="T">Тип искомого объекта.</typeparam>
		/// <param name="objectIdenitifier">Идентификатор искомого объекта.</param>
		/// <exception cref="ArgumentNullException">
		/// Если объект с таким идентификатором отсутствует
		/// </exception>
		/// <exception cref="InvalidCastException">
		/// Если искомый объект имеет тип, не являющийся наследником заданного
		/// </exception>
		T Get<T>(ApiObjectIdentifier objectIdenitifier) where T : class, IApiObject;

		/// <summary>
		/// Метод, возвращающий объект по его идентификатору.
		/// </summary>
		/// <param name="objectIdentifier">Идентификатор искомого объекта.</param>
		/// <exception cref="ArgumentNullException">
		/// Если объект с таким идентификатором отсутствует
		/// </exception>
		IApiObject Get(ApiObjectIdentifier objectIdentifier);

		/// <summary>
		/// Метод, возвращающий объекты по их идентификаторам.
		/// </summary>
		/// <param name="objectIdentifiers">Идентификаторы объектов.</param>
		/// <exception cref="ArgumentNullException">
		/// Если объект с переданным идентификатором не найден
		/// </exception>
		IReadOnlyList<IApiObject> GetObjects(IEnumerable<ApiObjectIdentifier> objectIdentifiers);

		/// <summary>
		/// Метод, возвращающий объекты по их идентификаторам.
		/// </summary>
		/// <typeparam name="T">Тип искомых объектов.</typeparam>
		/// <param name="objectIds">Коллекция идентификаторов.</param>
		/// <exception cref="ArgumentNullException">
		/// Если объект с переданным идентификатором не найден
		/// </exception>
		IReadOnlyList<T> GetObjects<T>(IEnumerable<Guid> objectIds) where T : class, IAbleToHaveId;

		/// <summary>
		/// Метод, возвращающий объекты по их абсолютным кодам.
		/// </summary>
		/// <typeparam name="T">Тип искомых объектов.</typeparam>
		/// <param name="absoluteCodes">Коллекция абсолютных кодов объектов.</param>
		IReadOnlyList<T> GetObjects<T>(IEnumerable<string> absoluteCodes) where T : class, IAbsoluteCodeableApiObject;


		/// <summary>
		/// Метод, получающий объект по его абсолютному коду.
		/// </summary>
		/// <typeparam name="T">Тип искомого объекта.</typeparam>
		/// <param name="absoluteCode">Абсолютный код искомого объекта.</param>
		T Get<T>(string absoluteCode) where T : class, IAbsoluteCodeableApiObject;

		/// <summary>
		/// Метод, получающий объект по его неабсолютному коду.
		/// </summary>
		/// <typeparam name="T">Тип искомого объекта.</typeparam>
		/// <param name="code">Код искомого объекта.</param>
		T GetByCode<T>(string code) where T : class, ICodeableApiObject;

		/// <summary>
		/// Возвращает объект по его уникальному идентификатору.
		/// </summary>
		/// <param name="uniqueId">Уникальный идентификатор объекта.</param>
		IElement GetByUniqueId(string uniqueId);

		/// <summary>
		/// Метод, ищущий объекты, содержащие заданный текст, по имени или описанию.
		/// </summary>
		/// <param name="searchText">Текст, по которому осуществляется поиск.</param>
		IPropertyOwnerScope Search(string searchText);

		/// <summary>
		/// Метод, обновляющий кэш объектов.
		/// </summary>
		void Refresh();

		/// <summary>
		/// Метод, создающий новый справочник.
		/// </summary>
		/// <param name="name">Имя создаваемого справочника.</param>
		/// <param name="iconCode">Код иконки создаваемого справочника.</param>
		/// <param name="id">Идентификатор создаваемого справочника.</param>
		/// <param name="storageType">Тип хранимого объекта.</param>
		/// <param name="documentCatalogId">Идентификатор связанного каталога документов.</param>
		/// <param name="viewpointCatalogId">Идентификатор связанного каталога видов.</param>
		IReference CreateReference(string name, int? iconCode = null, Guid? id = null,
			ObjectStorageType storageType = ObjectStorageType.Persistent, Guid? documentCatalogId = null, Guid? viewpointCatalogId = null);

		/// <summary>
		/// Метод, создающий новое сложное условие.
		/// </summary>
		/// <param name="intersectionType">Тип пересечения.</param>
		/// <param name="conditions">Условия.</param>
		/// <param name="id">Идентификатор создаваемого условия.</param>
		/// <param name="storageType">Тип хранимого объекта.</param>
		IComplexCondition CreateComplexCondition(IntersectionType intersectionType, IEnumerable<ICondition> conditions = null, Guid? id = null,
			ObjectStorageType storageType = ObjectStorageType.Transient);

		/// <summary>
		/// Метод, создающий новый концепт.
		/// </summary>
		/// <param name="name">Имя создаваемого концепта.</param>
		/// <param name="code">Код создаваемого концепта.</param>
		/// <param name="superConcept">Родительский концепт.</param>
		/// <param name="description">Описание.</param>
		/// <param name="id">Идентификатор создаваемого концепта.</param>
		/// <param name="storageType">Тип хранимого объекта.</param>
		IConcept CreateConcept(string name, string code = null,
			IConcept superConcept = null, string description = null, Guid? id = null,
			ObjectStorageType storageType = ObjectStorageType.Persistent);

		/// <summary>
		/// Метод, создающий классификатор, в котором объектами словаря являются классы хранимых данных, представляющие источник значений определения свойств.
		/// </summary>
		/// <param name="options">Настройки.</param>
		IClassificationTree CreateClassificationTree(ClassificationTreeOptions options = ClassificationTreeOptions.Default);

		/// <summary>
		///  Метод, создает классификатор формул.
		/// </summary>
		/// <param name="options">Настройки.</param>
		IFormulaTree CreateFormulaTree(FormulaTreeOptions options = FormulaTreeOptions.ShowFormulas);

		/// <summary>
		/// Метод, создающий классификатор концептов.
		/// </summary>
		/// <param name="options">Настройки.</param>
		IConceptClassificationTree CreateConceptClassificationTree(
			ConceptClassificationTreeOptions options = ConceptClassificationTreeOptions.ShowNameAndDescription);

		/// <summary>
		/// Создать классификатор контрактов.
		/// </summary>
		/// <param name="scopes">Коллекция областей свойств владельцев.</param>
		/// <param name="options">Настройки.</param>
		/// <param name="exceptConcepts">Исключаемые концепты.</param>
		/// <param name="allowedPropertyTypes">Нужные типы свойств.</param>
		IConceptPropertySourceTree CreateConceptPropertySourceTree(
			IEnumerable<IPropertyOwnerScope> scopes = null,
			ConceptPropertySourcesTreeOptions options = ConceptPropertySourcesTreeOptions.None,
			IEnumerable<IConcept> exceptConcepts = null,
			IEnumerable<PropertyType> allowedPropertyTypes = null);

		/// <summary>
		/// Метод, создающий классификатор возможных концептов для объектов вложения в концепт.
		/// </summary>
		/// <param name="scopes">Области свойств владельцев.</param>
		/// <param name="options">Настройки.</param>
		/// <param name="showMultiplicities">Показывать концепты, с типами вложенностей, входящими в список.</param>
		ILinkableEndsTree CreateLinkableEndsTree(
			IEnumerable<IPropertyOwnerScope> scopes, LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None,
			ISet<LinkEndMultiplicity> showMultiplicities = default);

		/// <summary>
		/// Метод, создающий классификатор связей элементов.
		/// </summary>
		/// <param name="scopes">Области свойств владельцев.</param>
		/// <param name="linkDefinitionEnds">Концы определений связей.</param>
		/// <param name="options">Настройки.</param>
		IElementLinksTree CreateLinksTree(
			IEnumerable<IPropertyOwnerScope> scopes, IEnumerable<ILinkDefinitionEnd> linkDefinitionEnds = null,
			ElementLinksTreeOptions options = ElementLinksTreeOptions.None);

		/// <summary>
		/// Метод, создающий именованную область свойств владельцев.
		/// </summary>
		/// <param name="owners">Владельцы свойств.</param>
		/// <param name="name">Имя области.</param>
		INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(IEnumerable<IPropertyOwner> owners, string name = null);

		/// <summary>
		/// Метод, создающий именованную область свойств владельцев.
		/// </summary>
		/// <param name="scope">Область свойств владельцев.</param>
		/// <param name="name">Имя области.</param>
		INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(IPropertyOwnerScope scope, string name = null);

		/// <summary>
		/// Метод для создания классификатора определений связей.
		/// </summary>
		/// <param name="options">Настройки.</param>
		/// <param name="showMultiplicities">Показывать концепты, с типами вложенностей, входящими в список.</param>
		ILinkDefClassificationTree CreateLinkDefClassificationTree(
			LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None,
			ISet<LinkEndMultiplicity> showMultiplicities = default);

		/// <summary>
		/// Метод, создающий классификатор измерений.
		/// </summary>
		IMeasureClassificationTree CreateMeasureClassificationTree();

		/// <summary>
		/// Метод, создающий новое измерение.
		/// </summary>
		/// <param name="name">Имя создаваемого измерения.</param>
		/// <param name="code">Код создаваемого измерения.</param>
		/// <param name="description">Описание.</param>
		/// <param name="id">Идентификатор создаваемого измерения.</param>
		/// <param name="storageType">Тип хранимого объекта.</param>
		IMeasureEntity CreateMeasureEntity(string name, string code = null,
			string description = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);

		/// <summary>
		/// Метод, создающий классификатор определений свойств.
		/// </summary>
		/// <param name="options">Настройки.</param>
		/// <param name="allowedPropertyTypes">Нужные типы свойств.</param>
		IPropDefClassificationTree CreatePropDefClassificationTree(
			PropDefClassificationTreeOptions options = PropDefClassificationTreeOptions.None,
			IEnumerable<PropertyType> allowedPropertyTypes = null);

		/// <summary>
		/// Метод, создающий классификатор областей.
		/// </summary>
		/// <param name="scopes">Области свойств владельцев.</param>
		/// <param name="options">Настройки.</param>
		IScopeClassificationTree CreateScopeClassificationTree(
			IEnumerable<IPropertyOwnerScope> scopes,
			ClassificationTreeOptions options = ClassificationTreeOptions.ShowElements);

		/// <summary>
		/// Метод для создания классификатора областей.
		/// </summary>
		/// <param name="kind">Тип классификатора для областей свойств квалификаторов.</param>
		/// <param name="linkDefinitionEnd">Конец определения связей.</param>
		/// <param name="options">Настройки.</param>
		IScopeTree CreateScopeTree(ScopeTreeKind kind, ILinkDefinitionEnd linkDefinitionEnd = null, ScopeTreeOptions options = ScopeTreeOptions.Default);

		/// <summary>
		/// Метод для создания классификатора прав.
		/// </summary>
		ISecurityTree CreateSecurityTree();

		/// <summary>
		/// Метод для создания классификатора событий журналирования.
		/// </summary>
		IEventLogTree CreateEventLogTree();

		/// <summary>
		/// Метод, создающий простое условие, предназначенное для указания контракта, определения свойства, операции (равно, не равно и т. д.) и данных значения свойства для поиска.
		/// </summary>
		/// <param name="contract">Контракт, с которым будет связываться данное условие.</param>
		/// <param name="definition">Определение свойства условия.</param>
		/// <param name="operation">Операция между свойством и значением для данного условия.</param>
		/// <param name="data">Данные значения свойства для данного условия.</param>
		/// <param name="linkDefinitionEnd">Определение связи условия.</param>
		/// <param name="options">Настройки.</param>
		/// <param name="id">Идентификатор создаваемого условия.</param>
		/// <param name="storageType">Тип хранимого объекта.</param>
		ISimpleCondition CreateSimpleCondition(IContract contract, IPropertyDefinition definition, int operation,
			IPropertyValueData data, ILinkDefinitionEnd linkDefinitionEnd = null, int options = 0,
			Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient);

		/// <summary>
		/// Метод, создающий простое условие, предназначенное для указания контракта, определения свойства, операции (равно, не равно и т. д.) и данных значения свойства для поиска.
		/// </summary>
		/// <param name="searchConditionTargetQualifier">Квалификатор цели искового условия.</param>
		/// <param name="operation">Операция между свойством и значением для данного условия.</param>
		/// <param name="data">Данные значения свойства для данного условия.</param>
		/// <param name="options">Настройки.</param>
		/// <param name="id">Идентификатор создаваемого условия.</param>
		/// <param name="storageType">Тип хранимого объекта.</param>
		ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier searchConditionTargetQualifier, int operation,
			IPropertyValueData data, int options = 0, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Transient);

		/// <summary>
		/// Метод, запускающий новую транзакцию.
		/// </summary>
		/// <remarks>
		/// Должен использоваться безопасно, с обработкой ошибок.
		/// <para>Метод доступен, если текущая роль имеет право на запись в любой области.</para>
		/// </remarks>
		ITransaction StartTransaction();

		/// <summary>
		/// Метод, возвращающий запущенную транзакцию.
		/// </summary>
		ITransaction GetActiveTransaction();

		/// <summary>
		/// Метод, возвращающий деревья классификаторов из кэша и создающий новые деревья.
		/// </summary>
		/// <param name="options">Настройки.</param>
		IReadOnlyList<IScopeTree> GetScopeTrees(ScopeTreeOptions options);

		/// <summary>
		/// Метод, создающий новую операцию с несколькими объектами.
		/// </summary>
		IWideOperation CreateWideOperation();

		/// <summary>
		/// Метод, возвращающий логины SQL
		/// </summary>
		IReadOnlyList<UserFromSqlData> GetSqlLogins();

		/// <summary>
		/// Метод, разделяющий tcs-расположения на имена элементов.
		/// </summary>
		/// <param name="location">Tcs-расположения.</param>
		string SplitTcsLocation(string location);

		/// <summary>
		/// Метод для получения коллекции значений свойств
		/// </summary>
		/// <param name="propertyOwners">Достающие значения владельцы.</param>
		/// <param name="propertyQualifiers">Квалификаторы значений свойств.</param>
		IReadOnlyDictionary<IPropertyOwner, IReadOnlyDictionary<IPropertyQualifier, IPropertyValue>> GetPropertyValues(
			IEnumerable<IPropertyOwner> propertyOwners,
			IEnumerable<IPropertyQualifier> propertyQualifiers);

		/// <summary>
		/// Проверяет имя владельца свойств на уникальность.
		/// </summary>
		/// <param name="propertyOwner">Проверяемый объект.</param>
		/// <param name="name">Новое имя объекта для проверки.</param>
		/// <returns>Возвращает true, если имя уникально, иначе false.</returns>
		bool CheckSimilarName(IPropertyOwner propertyOwner, string name);

		/// <summary>
		/// Declared next to CompleteSubscribe and takes no arguments and returns nothing, so any
		/// state it prepares stays inside the session object rather than with the caller.
		/// </summary>
		void PrepareSubscribe();

		/// <summary>
		/// Takes no arguments and returns nothing, so success or failure can only surface as an
		/// exception or as later session state.
		/// </summary>
		void CompleteSubscribe();

		/// <summary>
		/// Wraps a plain sequence in the same IModelCollection type that AllConcepts, AllReferences
		/// and the other session collections use. The constraint allows only reference types that
		/// implement IApiObject, so plain values or strings cannot be wrapped.
		/// </summary>
		IModelCollection<T> ToCollectionFromEnumerable<T>(IEnumerable<T> enumerable) where T : class, IApiObject;

		/// <summary>
		/// Метод, создающий условие совместимости для элемента и конца определения связи, которые указываются в условии.
		/// </summary>
		/// <param name="linkDefinitionEnd">Конец определения перехода, с которым связывается условие совместимости.</param>
		/// <param name="element">Элемент, с которым связывается условие совместимости.</param>
		ICompatibilityConditionForElement CreateCompatibilityCondition(ILinkDefinitionEnd linkDefinitionEnd, IElement element);

		/// <summary>
		/// Метод, создающий условие совместимости для элемента и определения конца связи.
		/// </summary>
		/// <param name="linkDefinitionEnd">Конец определения перехода, с которым связывается условие совместимости.</param>
		ICompatibilityConditionForPropValue CreateCompatibilityCondition(ILinkDefinitionEnd linkDefinitionEnd);

		/// <summary>
		/// Creates a restricted list of the kind listed in AllRestrictedLists. The code parameter
		/// may be omitted and then defaults to null. Unlike CreateReference, CreateConcept and
		/// CreateMeasureEntity, this method takes no id or storageType, so the caller cannot choose
		/// the identifier or the storage type of the new list.
		/// </summary>
		IRestrictedList CreateRestrictedList(string name, string code = null);

		/// <summary>
		/// Экспорт метаинформации в формат XML
		/// </summary>
		/// <returns>Метаинформация в формате XML</returns>
		string ExportMeasurementsToXml();
	}
}
