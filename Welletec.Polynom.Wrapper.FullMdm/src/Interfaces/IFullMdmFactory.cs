using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces;

using Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.TreeView;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts;
using Welletec.Polynom.Common;
using ClassificationTree = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree;
using ScopeClassificationTree = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree;

/// <summary>
/// Интерфейс фабрики для создания обёрнутых объектов полный MDM.
/// </summary>
public interface IFullMdmFactory : IWrappingFactory, IDisposable
{
	/// <summary>
	/// Класс сопоставления объектом обёртывания и обрёрнутым объектом.
	/// </summary>
	IObjectIdMapper ObjectIdMapper { get; }

    /// <summary>
    /// Коллбэк проверки пути Id объектов.
    /// </summary>
    Func<bool> GetCheckLinkScopesFunc { get; set; }

    /// <summary>
    /// Коллбэк для проверки валидности Protection подписей
    /// </summary>
    Func<ICheckProtectionCallback> CheckProtectionCallbackFunc { get; set; }

	/// <summary>
	/// Создаёт сессию работы с обёрнутым объектом.
	/// </summary>
	/// <param name="identifier">Идентификатор объекта.</param>
    /// <param name="id">Идентификатор объекта.</param>
	/// <returns>Сессия работы с объектом.</returns>
    ISession CreateSession(ApiObjectIdentifier identifier, Guid id);

	/// <summary>
	/// Создаёт объект управления сессией работы с данными по заданному миру.
	/// </summary>
	/// <param name="identifier">Идентификатор объекта.</param>
	/// <returns>Объект управления сессией работы с данными.</returns>
	ISessionObjects CreateSessionObjects(ApiObjectIdentifier identifier);

	/// <summary>
	/// Создаёт индексатор полнотекстового поиска.
	/// </summary>
	/// <returns>Индексатор полнотекстового поиска.</returns>
	IFullTextIndex CreateFullTextIndex();

    /// <summary>
    /// Создаёт объект управления доп. настройками. Параметры для которых нет соответствующих атрибутов в обертке.
    /// </summary>
    /// <param name="wrapperUserOptions">Объект обертки с заполненными атрибутами.</param>
    /// <returns>Объект управления доп. настройками.</returns>
    IAdditionalUserOptions CreateAdditionalUserOptions(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions wrapperUserOptions);

    /// <summary>
    /// Создаёт объект управления доп. настройками. Параметры для которых нет соответствующих атрибутов в обертке для ограниченных списков.
    /// </summary>
    /// <param name="wrapperRestrictedListUserOptions">Объект обертки с заполненными атрибутами.</param>
    /// <returns>Объект управления доп. настройками для ограниченных списков.</returns>
    IRestrictedListUserOptions CreateRestrictedListUserOptions(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IRestrictedListUserOptions wrapperRestrictedListUserOptions);	

	/// <summary>
	/// Метод создания PropertyValueData.
	/// </summary>
	/// <param name="proxy">Прокси-значение.</param>
	/// <param name="needUseProxy">Флаг необходимости использовать прокси-значние при сохранении свойства.</param>
	/// <param name="hash">Хеш.</param>
	/// <param name="signature">Подпись.</param>
	/// <returns>PropertyValueData.</returns>
	IPropertyValueData CreatePropertyValueData(PropertyValueProxy proxy, bool needUseProxy = true, int hash = 0, Guid signature = default);

    /// <summary>
    /// Создаёт вещественное значение свойства.
    /// </summary>
    /// <param name="wrapperDoublePropertyValue">Обёрнутое вещественное значение свойства.</param>
    /// <param name="measureUnit">Объект единицы измерения</param>
    /// <returns>Вещественное значение свойства.</returns>
    IDoublePropertyValue CreateDoublePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue wrapperDoublePropertyValue, Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit measureUnit);

	/// <summary>
	/// Создаёт категорию заявки.
	/// </summary>
	/// <param name="ticketsCategory">Технологический элемент категории заявок, который необходимо обернуть.</param>
	/// <param name="ticketsManager">Менеджер заявок, в котором хранится определение категории, обернутой в данном методе.</param>
	/// <returns>Категория заявки.</returns>
	ITicketsCategory CreateTicketsCategory(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories.ITicketsCategory ticketsCategory, ITicketsManager ticketsManager);

	/// <summary>
	/// Согздает контейнер для элементов безопасности учетной.
	/// </summary>
	/// <param name="wrapperAccountableSecurityElementsContainer">Контейнер для элементов безопасности учетной  из обертки.</param>
	/// <returns>Контейнер для элементов безопасности учетной.</returns>
	IAccountableSecurityElementsContainer CreateAccountableSecurityElementsContainer(Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer wrapperAccountableSecurityElementsContainer);
	
	/// <summary>
	/// Создаёт назначенное понятие.
	/// </summary>
	/// <param name="wrapperAppointedConcept">Обёрнутое понятие.</param>
	/// <returns>Назначенное понятие.</returns>
	IAppointedConcept CreateAppointedConcept(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept wrapperAppointedConcept);
	
	/// <summary>
	/// Создаёт назначенную формулу.
	/// </summary>
	/// <param name="wrapperAppointedFormula">Обёрнутая назначенная формула.</param>
	/// <returns>Назначенная формула.</returns>
	IAppointedFormula CreateAppointedFormula(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula wrapperAppointedFormula);
	
	/// <summary>
	/// Создает задачу согласования.
	/// </summary>
	/// <param name="wrapperApprovementStage">Обернутый объект согласования.</param>
	/// <returns>Стадия согласования.</returns>
	IApprovementStage CreateApprovementStage(Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IApprovementStage wrapperApprovementStage);
	
	/// <summary>
	/// Создаёт определение двоичного свойства.
	/// </summary>
	/// <param name="wrapperBinaryPropertyDefinition">Обёрнутое определение двоичного свойства.</param>
	/// <returns>Определение двоичного свойства.</returns>
	IBinaryPropertyDefinition CreateBinaryPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition wrapperBinaryPropertyDefinition);
	
	/// <summary>
	/// Создаёт двоичное значение свойства.
	/// </summary>
	/// <param name="wrapperBinaryPropertyValue">Обёрнутое двоичное значение свойства.</param>
	/// <returns>Двоичное значение свойства.</returns>
	IBinaryPropertyValue CreateBinaryPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue wrapperBinaryPropertyValue);
	
	/// <summary>
	/// Создаёт определение логического свойства.
	/// </summary>
	/// <param name="wrapperBooleanPropertyDefinition">Обёрнутое определение логического свойства.</param>
	/// <returns>Определение логического свойства.</returns>
	IBooleanPropertyDefinition CreateBooleanPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition wrapperBooleanPropertyDefinition);
	
	/// <summary>
	/// Создаёт логическое значение свойства.
	/// </summary>
	/// <param name="wrapperBooleanPropertyValue">Обёрнутое логическое значение свойства.</param>
	/// <returns>Логическое значение свойства.</returns>
	IBooleanPropertyValue CreateBooleanPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue wrapperBooleanPropertyValue);
	
    /// <summary>
    /// Создаёт команду процесса.
    /// </summary>
    /// <param name="wrapperBusinessProcessCommand">Обернутая команда процесса.</param>
    /// <returns>Команда процесса.</returns>
    IBusinessProcessCommand CreateBusinessProcessCommand(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand wrapperBusinessProcessCommand);

    /// <summary>
    /// Создает обертку над отображаемым элементом запущенного бизнес-процесса.
    /// </summary>
    /// <param name="wrapperBusinessProcessDisplayItem">Обернутый отображаемый объекта запущенного бизнес-процесса.</param>
    /// <returns>Обертка над отображаемым элементом запущенного бизнес-процесса.</returns>
    IBusinessProcessDisplayItem CreateBusinessProcessDisplayItem(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem wrapperBusinessProcessDisplayItem);

    /// <summary>
    /// Создает обертку над внутренним контекстом отображаемого элемента, необходимым для сохранения контекста в хранилище
    /// </summary>
    /// <param name="wrapperBusinessProcessDisplayItemStored">Обернутое представление внутреннего контекста отображаемого элемента, необходимого для сохранения контекста в хранилище.</param>
    /// <returns>Обертка над внутренним контекстом отображаемого элемента, необходимым для сохранения контекста в хранилище.</returns>
    IBusinessProcessDisplayItemStored CreateBusinessProcessDisplayItemStored(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItemStored wrapperBusinessProcessDisplayItemStored);
	
	/// <summary>
	/// Создаёт справочник.
	/// </summary>
	/// <param name="wrapperCatalog">Обёрнутое справочник.</param>
	/// <returns>Справочник.</returns>
	ICatalog CreateCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog wrapperCatalog);
	
	/// <summary>
	/// Создаёт параметры безопасности справочника.
	/// </summary>
	/// <param name="wrapperCatalogSecurity">Обёрнутое параметры безопасности справочника.</param>
	/// <returns>Параметры безопасности справочника.</returns>
	ICatalogSecurity CreateCatalogSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.ICatalogSecurity wrapperCatalogSecurity);
	
	/// <summary>
	/// Создаёт дерево классификации справочников.
	/// </summary>
	/// <param name="wrapperClassificationTree">Обёрнутое дерево классификации справочников.</param>
	/// <returns>Дерево классификации справочников.</returns>
	IClassificationTree CreateClassificationTree(ClassificationTree wrapperClassificationTree);
	
	/// <summary>
	/// Создаёт определение цветового свойства.
	/// </summary>
	/// <param name="wrapperColorPropertyDefinition">Обёрнутое определение цветового свойства.</param>
	/// <returns>Определение цветового свойства.</returns>
	IColorPropertyDefinition CreateColorPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyDefinition wrapperColorPropertyDefinition);
	
	/// <summary>
	/// Создаёт цветовое значение свойства.
	/// </summary>
	/// <param name="wrapperColorPropertyValue">Обёрнутое цветовое значение свойства.</param>
	/// <returns>Цветовое значение свойства.</returns>
	IColorPropertyValue CreateColorPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties.IColorPropertyValue wrapperColorPropertyValue);
	
	/// <summary>
	/// Создаёт определение условия сравнения.
	/// </summary>
	/// <param name="wrapperComparingConditionDefinition">Обёрнутое определение условия сравнения.</param>
	/// <returns>Определение условия сравнения.</returns>
	IComparingConditionDefinition CreateComparingConditionDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinition wrapperComparingConditionDefinition);
	
	/// <summary>
	/// Создаёт строковое определение условия сравнения.
	/// </summary>
	/// <param name="wrapperComparingConditionDefinitionEnd">Обёрнутое строковое определение условия сравнения.</param>
	/// <returns>Строковое определение условия сравнения.</returns>
	IComparingConditionDefinitionEnd CreateComparingConditionDefinitionEnd(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionDefinitionEnd wrapperComparingConditionDefinitionEnd);
	
	/// <summary>
	/// Создаёт запись об условиях поиска по объекту.
	/// </summary>
	/// <param name="wrapperComparingConditionForElement">Обёрнутое запись об условиях поиска по объекту.</param>
	/// <returns>Запись об условиях поиска по объекту.</returns>
	IComparingConditionForElement CreateComparingConditionForElement(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForElement wrapperComparingConditionForElement);
	
	/// <summary>
	/// Создаёт запись о значениях свойств в условии сравнения.
	/// </summary>
	/// <param name="wrapperComparingConditionForPropValue">Обёрнутое запись о значениях свойств в условии сравнения.</param>
	/// <returns>Запись о значениях свойств в условии сравнения.</returns>
	IComparingConditionForPropValue CreateComparingConditionForPropValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue wrapperComparingConditionForPropValue);
	
	/// <summary>
	/// Создаёт запись об условиях поиска по объекту.
	/// </summary>
	/// <param name="wrapperCompatibilityConditionForElement">Обёрнутое запись об условиях поиска по объекту.</param>
	/// <returns>Запись об условиях поиска по объекту.</returns>
	ICompatibilityConditionForElement CreateCompatibilityConditionForElement(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement wrapperCompatibilityConditionForElement);
	
	/// <summary>
	/// Создаёт запись о значениях свойств в условии сравнения.
	/// </summary>
	/// <param name="wrapperCompatibilityConditionForPropValue">Обёрнутое запись о значениях свойств в условии сравнения.</param>
	/// <returns>Запись о значениях свойств в условии сравнения.</returns>
	ICompatibilityConditionForPropValue CreateCompatibilityConditionForPropValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue wrapperCompatibilityConditionForPropValue);
	
	/// <summary>
	/// Создаёт составное условие.
	/// </summary>
	/// <param name="wrapperComplexCondition">Обёрнутое составное условие.</param>
	/// <returns>Составное условие.</returns>
	IComplexCondition CreateComplexCondition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComplexCondition wrapperComplexCondition);
	
	/// <summary>
	/// Создаёт понятие.
	/// </summary>
	/// <param name="wrapperConcept">Обёрнутое понятие.</param>
	/// <returns>Понятие.</returns>
	IConcept CreateConcept(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept wrapperConcept);
	
	/// <summary>
	/// Создаёт дерево классификации понятий.
	/// </summary>
	/// <param name="wrapperConceptClassificationTree">Обёрнутое дерево классификации понятий.</param>
	/// <returns>Дерево классификации понятий.</returns>
	IConceptClassificationTree CreateConceptClassificationTree(ConceptClassificationTree wrapperConceptClassificationTree);
	
	/// <summary>
	/// Создаёт данные источника свойств элемента понятия.
	/// </summary>
	/// <param name="wrapperConceptPropertySource">Обёрнутое данные источника свойств элемента понятия.</param>
	/// <returns>Данные источника свойств элемента понятия.</returns>
	IConceptPropertySource CreateConceptPropertySource(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource wrapperConceptPropertySource);
	
	/// <summary>
	/// Создаёт дерево параметров элементов понятий.
	/// </summary>
	/// <param name="wrapperConceptPropertySourceTree">Обёрнутое дерево параметров элементов понятий.</param>
	/// <returns>Дерево параметров элементов понятий.</returns>
	IConceptPropertySourceTree CreateConceptPropertySourceTree(ConceptPropertySourceTree wrapperConceptPropertySourceTree);
	
	/// <summary>
	/// Создаёт данные по исполнению договора.
	/// </summary>
	/// <param name="wrapperContractRealization">Обёрнутое данные по исполнению договора.</param>
	/// <returns>Данные по исполнению договора.</returns>
	IContractRealization CreateContractRealization(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization wrapperContractRealization);
	
	/// <summary>
	/// Создаёт патч данных.
	/// </summary>
	/// <param name="wrapperDataPatch">Обёрнутое патч данных.</param>
	/// <returns>Патч данных.</returns>
	IDataPatch CreateDataPatch(Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch wrapperDataPatch);
	
	/// <summary>
	/// Создаёт определение даты-времени.
	/// </summary>
	/// <param name="wrapperDateTimePropertyDefinition">Обёрнутое определение даты-времени.</param>
	/// <returns>Определение даты-времени.</returns>
	IDateTimePropertyDefinition CreateDateTimePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyDefinition wrapperDateTimePropertyDefinition);
	
	/// <summary>
	/// Создаёт значение даты-времени.
	/// </summary>
	/// <param name="wrapperDateTimePropertyValue">Обёрнутое значение даты-времени.</param>
	/// <returns>Значение даты-времени.</returns>
	IDateTimePropertyValue CreateDateTimePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties.IDateTimePropertyValue wrapperDateTimePropertyValue);
	
	/// <summary>
	/// Создаёт службу.
	/// </summary>
	/// <param name="wrapperDepartment">Обёрнутое служба.</param>
	/// <returns>Служба.</returns>
	IDepartment CreateDepartment(Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment wrapperDepartment);
	
	/// <summary>
	/// Создаёт документ.
	/// </summary>
	/// <param name="wrapperDocument">Обёрнутое документ.</param>
	/// <returns>Документ.</returns>
	IDocument CreateDocument(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument wrapperDocument);
	
	/// <summary>
	/// Создаёт справочник документов.
	/// </summary>
	/// <param name="wrapperDocumentCatalog">Обёрнутое справочник документов.</param>
	/// <returns>Справочник документов.</returns>
	IDocumentCatalog CreateDocumentCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentCatalog wrapperDocumentCatalog);
	
	/// <summary>
	/// Создаёт группу документов.
	/// </summary>
	/// <param name="wrapperDocumentGroup">Обёрнутое группа документов.</param>
	/// <returns>Группа документов.</returns>
	IDocumentGroup CreateDocumentGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroup wrapperDocumentGroup);
	
	/// <summary>
	/// Создаёт определение вещественного свойства.
	/// </summary>
	/// <param name="wrapperDoublePropertyDefinition">Обёрнутое определение вещественного свойства.</param>
	/// <returns>Определение вещественного свойства.</returns>
	IDoublePropertyDefinition CreateDoublePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyDefinition wrapperDoublePropertyDefinition);

	/// <summary>
	/// Создаёт вещественное значение свойства.
	/// </summary>
	/// <param name="wrapperDoublePropertyValue">Обёрнутое вещественное значение свойства.</param>
	/// <returns>Вещественное значение свойства.</returns>
	IDoublePropertyValue CreateDoublePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue wrapperDoublePropertyValue);
	
	/// <summary>
	/// Создаёт объект.
	/// </summary>
	/// <param name="wrapperElement">Обёрнутое объект.</param>
	/// <returns>Объект.</returns>
	IElement CreateElement(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement wrapperElement);

    /// <summary>
    /// Создать фабрику объектов.
    /// </summary>
    /// <param name="wrapperElementFactory">Обёрнутая фабрика объектов.</param>
    /// <returns>Фабрика объектов.</returns>
    IElementFactory CreateElementFactory(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactory wrapperElementFactory);

    /// <summary>
    /// Создаёт таблицу в 2Д фабрике.
    /// </summary>
    /// <param name="wrapperElementFactoryTable">Обёрнутая таблица в фабрике.</param>
    /// <returns>Таблица в 2Д фабрике.</returns>
    IElementFactoryTable CreateElementFactoryTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTable wrapperElementFactoryTable);

    /// <summary>
    /// Создаёт строку таблицы 2Д фабрики.
    /// </summary>
    /// <param name="wrapperElementFactoryTableRow">Обёрнутая строка в таблице 2Д фабрики.</param>
    /// <returns>Строка таблицы 2Д фабрики.</returns>
    IElementFactoryTableRow CreateElementFactoryTableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow wrapperElementFactoryTableRow);

    /// <summary>
    /// Создаёт иерархическое дерево шаблонов объектов.
    /// </summary>
    /// <param name="wrapperElementLinksTree">Обёрнутое иерархическое дерево шаблонов объектов.</param>
    /// <returns>Иерархическое дерево шаблонов объектов.</returns>
    IElementLinksTree CreateElementLinksTree(ElementLinksTree wrapperElementLinksTree);
	
	/// <summary>
	/// Создаёт перечисляемый логический элемент.
	/// </summary>
	/// <param name="wrapperEnumBoolItem">Обёрнутое перечисляемый логический элемент.</param>
	/// <returns>Перечисляемый логический элемент.</returns>
	IEnumBoolItem CreateEnumBoolItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolItem wrapperEnumBoolItem);
	
	/// <summary>
	/// Создаёт определение перечислимого логического свойства.
	/// </summary>
	/// <param name="wrapperEnumBoolPropertyDefinition">Обёрнутое определение перечислимого логического свойства.</param>
	/// <returns>Определение перечислимого логического свойства.</returns>
	IEnumBoolPropertyDefinition CreateEnumBoolPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition wrapperEnumBoolPropertyDefinition);
	
	/// <summary>
	/// Создаёт значение перечислимого логического свойства.
	/// </summary>
	/// <param name="wrapperEnumBoolPropertyValue">Обёрнутое значение перечислимого логического свойства.</param>
	/// <returns>Значение перечислимого логического свойства.</returns>
	IEnumBoolPropertyValue CreateEnumBoolPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue wrapperEnumBoolPropertyValue);
	
	/// <summary>
	/// Создаёт перечисляемый элемент с вещественным значением.
	/// </summary>
	/// <param name="wrapperEnumDoubleItem">Обёрнутое перечисляемый элемент с вещественным значением.</param>
	/// <returns>Перечисляемый элемент с вещественным значением.</returns>
	IEnumDoubleItem CreateEnumDoubleItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem wrapperEnumDoubleItem);
	
	/// <summary>
	/// Создаёт определение перечислимого вещественного свойства.
	/// </summary>
	/// <param name="wrapperEnumDoublePropertyDefinition">Обёрнутое определение перечислимого вещественного свойства.</param>
	/// <returns>Определение перечислимого вещественного свойства.</returns>
	IEnumDoublePropertyDefinition CreateEnumDoublePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyDefinition wrapperEnumDoublePropertyDefinition);
	
	/// <summary>
	/// Создаёт значение перечислимого вещественного свойства.
	/// </summary>
	/// <param name="wrapperEnumDoublePropertyValue">Обёрнутое значение перечислимого вещественного свойства.</param>
	/// <returns>Значение перечислимого вещественного свойства.</returns>
	IEnumDoublePropertyValue CreateEnumDoublePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue wrapperEnumDoublePropertyValue);
	
	/// <summary>
	/// Создаёт перечисляемый целый элемент.
	/// </summary>
	/// <param name="wrapperEnumIntItem">Обёрнутое перечисляемый целый элемент.</param>
	/// <returns>Перечисляемый целый элемент.</returns>
	IEnumIntItem CreateEnumIntItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntItem wrapperEnumIntItem);
	
	/// <summary>
	/// Создаёт определение перечислимого целочисленного свойства.
	/// </summary>
	/// <param name="wrapperEnumIntPropertyDefinition">Обёрнутое определение перечислимого целочисленного свойства.</param>
	/// <returns>Определение перечислимого целочисленного свойства.</returns>
	IEnumIntPropertyDefinition CreateEnumIntPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyDefinition wrapperEnumIntPropertyDefinition);
	
	/// <summary>
	/// Создаёт значение перечислимого целочисленного свойства.
	/// </summary>
	/// <param name="wrapperEnumIntPropertyValue">Обёрнутое значение перечислимого целочисленного свойства.</param>
	/// <returns>Значение перечислимого целочисленного свойства.</returns>
	IEnumIntPropertyValue CreateEnumIntPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int.IEnumIntPropertyValue wrapperEnumIntPropertyValue);
	
	/// <summary>
	/// Создаёт определение перечислимого свойства.
	/// </summary>
	/// <param name="wrapperEnumPropertyDefinition">Обёрнутое определение перечислимого свойства.</param>
	/// <returns>Определение перечислимого свойства.</returns>
	IEnumPropertyDefinition CreateEnumPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinition wrapperEnumPropertyDefinition);
	
	/// <summary>
	/// Создаёт элемент определения перечислимого свойства.
	/// </summary>
	/// <param name="wrapperEnumPropertyDefinitionItem">Обёрнутое элемент определения перечислимого свойства.</param>
	/// <returns>Элемент определения перечислимого свойства.</returns>
	IEnumPropertyDefinitionItem CreateEnumPropertyDefinitionItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyDefinitionItem wrapperEnumPropertyDefinitionItem);
	
	/// <summary>
	/// Создаёт значение перечислимого свойства.
	/// </summary>
	/// <param name="wrapperEnumPropertyValue">Обёрнутое значение перечислимого свойства.</param>
	/// <returns>Значение перечислимого свойства.</returns>
	IEnumPropertyValue CreateEnumPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum.IEnumPropertyValue wrapperEnumPropertyValue);
	
	/// <summary>
	/// Создаёт перечисляемый строковый элемент.
	/// </summary>
	/// <param name="wrapperEnumStringItem">Обёрнутое перечисляемый строковый элемент.</param>
	/// <returns>Перечисляемый строковый элемент.</returns>
	IEnumStringItem CreateEnumStringItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringItem wrapperEnumStringItem);
	
	/// <summary>
	/// Создаёт определение перечислимого строкового свойства.
	/// </summary>
	/// <param name="wrapperEnumStringPropertyDefinition">Обёрнутое определение перечислимого строкового свойства.</param>
	/// <returns>Определение перечислимого строкового свойства.</returns>
	IEnumStringPropertyDefinition CreateEnumStringPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyDefinition wrapperEnumStringPropertyDefinition);
	
	/// <summary>
	/// Создаёт значение перечислимого строкового свойства.
	/// </summary>
	/// <param name="wrapperEnumStringPropertyValue">Обёрнутое значение перечислимого строкового свойства.</param>
	/// <returns>Значение перечислимого строкового свойства.</returns>
	IEnumStringPropertyValue CreateEnumStringPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue wrapperEnumStringPropertyValue);
	
	/// <summary>
	/// Создаёт перечисляемый элемент с описанием.
	/// </summary>
	/// <param name="wrapperEnumWithDescriptionItem">Обёрнутое перечисляемый элемент с описанием.</param>
	/// <returns>Перечисляемый элемент с описанием.</returns>
	IEnumWithDescriptionItem CreateEnumWithDescriptionItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem wrapperEnumWithDescriptionItem);
	
	/// <summary>
	/// Создаёт список объектов обёрнутого свойства.
	/// </summary>
	/// <param name="wrapperEvaluationPropertyInfo">Обёрнутое список объектов обёрнутого свойства.</param>
	/// <returns>Список объектов обёрнутого свойства.</returns>
	IEvaluationPropertyInfo CreateEvaluationPropertyInfo(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IEvaluationPropertyInfo wrapperEvaluationPropertyInfo);

    /// <summary>
    /// Создает обертку объекта класса "Объект журнала регистрации событий"
    /// </summary>
    /// <param name="wrapperEventLogRoot">Обернутый объект класса "Объект журнала регистрации событий".</param>
    /// <returns>Обертка объекта класса "Объект журнала регистрации событий".</returns>
    IEventLogRoot CreateEventLogRoot(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventLogRoot wrapperEventLogRoot);

	/// <summary>
	/// Создаёт дерево объектов журнала регистрации событий.
	/// </summary>
	/// <param name="wrapperEventLogTree">Обёрнутое дерево объектов журнала регистрации событий.</param>
	/// <returns>Дерево объектов журнала регистрации событий.</returns>
	IEventLogTree CreateEventLogTree(EventLogTree wrapperEventLogTree);

    /// <summary>
    /// Создает обертку объекта класса "Запись журнала регистрации событий"
    /// </summary>
    /// <param name="wrapperEventRecord">Обернутый объект класса "Запись журнала регистрации событий".</param>
    /// <returns>Обертка объекта класса "Запись журнала регистрации событий".</returns>
    IEventRecord CreateEventRecord(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.IEventRecord wrapperEventRecord);

    /// <summary>
    /// Wraps the internal external-authorization model object and returns its public API
    /// counterpart. The parameter type is written with its full namespace because the returned
    /// interface has the same short name, so the short form would not tell the two apart.
    /// </summary>
    IExternalAuthorization CreateExternalAuthorization(Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization wrapperExternalAuthorization);

    /// <summary>
    /// Создаёт справочник избранного.
    /// </summary>
    /// <param name="wrapperFavoritesCatalog">Обёрнутое справочник избранного.</param>
    /// <returns>Справочник избранного.</returns>
    IFavoritesCatalog CreateFavoritesCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesCatalog wrapperFavoritesCatalog);

    /// <summary>
    /// Создаёт группу избранного.
    /// </summary>
    /// <param name="wrapperFavoritesGroup">Обёрнутое группа избранного.</param>
    /// <returns>Группа избранного.</returns>
    IFavoritesGroup CreateFavoritesGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IFavoritesGroup wrapperFavoritesGroup);

    /// <summary>
    /// Создаёт иерархическое дерево избранного.
    /// </summary>
    /// <param name="wrapperFavoritesTree">Обёрнутое иерархическое дерево избранного.</param>
    /// <returns>Иерархическое дерево избранного.</returns>
    IFavoritesTree CreateFavoritesTree(FavoritesTree wrapperFavoritesTree);

    /// <summary>
    /// Создаёт файл.
    /// </summary>
    /// <param name="wrapperFile">Обёрнутое файл.</param>
    /// <returns>Файл.</returns>
    IFile CreateFile(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFile wrapperFile);

    /// <summary>
    /// Создаёт формулу.
    /// </summary>
    /// <param name="wrapperFormula">Обёрнутое формула.</param>
    /// <returns>Формула.</returns>
    IFormula CreateFormula(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula wrapperFormula);

    /// <summary>
    /// Создаёт справочник формул.
    /// </summary>
    /// <param name="wrapperFormulaCatalog">Обёрнутое справочник формул.</param>
    /// <returns>Справочник формул.</returns>
    IFormulaCatalog CreateFormulaCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaCatalog wrapperFormulaCatalog);

    /// <summary>
    /// Создаёт группу формул.
    /// </summary>
    /// <param name="wrapperFormulaGroup">Обёрнутое группа формул.</param>
    /// <returns>Группа формул.</returns>
    IFormulaGroup CreateFormulaGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaGroup wrapperFormulaGroup);
	
	/// <summary>
	/// Создаёт параметр группы формул.
	/// </summary>
	/// <param name="wrapperFormulaParameter">Обёрнутое параметр группы формул.</param>
	/// <returns>Параметр группы формул.</returns>
	IFormulaParameter CreateFormulaParameter(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaParameter wrapperFormulaParameter);
	
	/// <summary>
	/// Создаёт иерархическое дерево формул.
	/// </summary>
	/// <param name="wrapperFormulaTree">Обёрнутое иерархическое дерево формул.</param>
	/// <returns>Иерархическое дерево формул.</returns>
	IFormulaTree CreateFormulaTree(FormulaTree wrapperFormulaTree);

    /// <summary>
    /// Создаёт полную унифицированную информацию.
    /// </summary>
    /// <param name="wrapperFullMetaInformation">Обёрнутое полная унифицированная информацию.</param>
    /// <returns>Полная унифицированная информацию.</returns>
    IFullMetaInformation CreateFullMetaInformation(Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IFullMetaInformation wrapperFullMetaInformation);

    /// <summary>
    /// Создаёт группу.
    /// </summary>
    /// <param name="wrapperGroup">Обёрнутая группа.</param>
    /// <returns>Группа.</returns>
    IGroup CreateGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup wrapperGroup);

    /// <summary>
    ///  Создаёт право доступа группы к справочнику
    /// </summary>
    /// <param name="wrapperGroupRight">Обёрнутое право доступа группы к справочнику.</param>
    /// <returns>Право доступа группы к справочнику.</returns>
    IGroupRight CreateGroupRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupRight wrapperGroupRight);

    /// <summary>
    /// Создаёт параметры безопасности группы элементов.
    /// </summary>
    /// <param name="wrapperGroupSecurity">Обёрнутое параметры безопасности группы элементов.</param>
    /// <returns>Параметры безопасности группы элементов.</returns>
    IGroupSecurity CreateGroupSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity wrapperGroupSecurity);

    /// <summary>
    /// Создаёт определение глобально уникального идентификатора.
    /// </summary>
    /// <param name="wrapperGuidPropertyDefinition">Обёрнутое определение глобально уникального идентификатора.</param>
    /// <returns>Определение глобально уникального идентификатора.</returns>
    IGuidPropertyDefinition CreateGuidPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition wrapperGuidPropertyDefinition);

    /// <summary>
    /// Создаёт значение глобально уникального идентификатора.
    /// </summary>
    /// <param name="wrapperGuidPropertyValue">Обёрнутое значение глобально уникального идентификатора.</param>
    /// <returns>Значение глобально уникального идентификатора.</returns>
    IGuidPropertyValue CreateGuidPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue wrapperGuidPropertyValue);

    /// <summary>
    /// Создаёт иерархическую таблицу.
    /// </summary>
    /// <param name="wrapperHierarchicalTableSettings">Обёрнутое иерархическую таблицу.</param>
    /// <returns>Иерархическая таблица.</returns>
    IHierarchicalTableSettings CreateHierarchicalTableSettings(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IHierarchicalTableSettings wrapperHierarchicalTableSettings);

    /// <summary>
    /// Создаёт определение изображения.
    /// </summary>
    /// <param name="wrapperImagePropertyDefinition">Обёрнутое определение изображения.</param>
    /// <returns>Определение изображения.</returns>
    IImagePropertyDefinition CreateImagePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition wrapperImagePropertyDefinition);

    /// <summary>
    /// Создаёт значение изображения.
    /// </summary>
    /// <param name="wrapperImagePropertyValue">Обёрнутое значение изображения.</param>
    /// <returns>Значение изображения.</returns>
    IImagePropertyValue CreateImagePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue wrapperImagePropertyValue);

    /// <summary>
    /// Создаёт определение целочисленного свойства.
    /// </summary>
    /// <param name="wrapperIntegerPropertyDefinition">Обёрнутое определение целочисленного свойства.</param>
    /// <returns>Определение целочисленного свойства.</returns>
    IIntegerPropertyDefinition CreateIntegerPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition wrapperIntegerPropertyDefinition);

    /// <summary>
    /// Создаёт целочисленное значение свойства.
    /// </summary>
    /// <param name="wrapperIntegerPropertyValue">Обёрнутое целочисленное значение свойства.</param>
    /// <returns>Целочисленное значение свойства.</returns>
    IIntegerPropertyValue CreateIntegerPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue wrapperIntegerPropertyValue);

    /// <summary>
    /// Создаёт связь.
    /// </summary>
    /// <param name="wrapperJoinPointsCount">Обёрнутое связь.</param>
    /// <returns>Связь.</returns>
    IJoinPointsCount CreateJoinPointsCount(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.IJoinPointsCount wrapperJoinPointsCount);

    /// <summary>
    /// Создаёт определение связи.
    /// </summary>
    /// <param name="wrapperLink">Обёрнутое определение связи.</param>
    /// <returns>Определение связи.</returns>
    ILink CreateLink(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink wrapperLink);

    /// <summary>
    /// Создаёт иерархическое дерево объектов связей.
    /// </summary>
    /// <param name="wrapperLinkableEndsTree">Обёрнутое иерархическое дерево объектов связей.</param>
    /// <returns>Иерархическое дерево объектов связей.</returns>
    ILinkableEndsTree CreateLinkableEndsTree(LinkableEndsTree wrapperLinkableEndsTree);

    /// <summary>
    /// Создаёт справочник связей.
    /// </summary>
    /// <param name="wrapperLinkDefCatalog">Обёрнутое справочник связей.</param>
    /// <returns>Справочник связей.</returns>
    ILinkDefCatalog CreateLinkDefCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog wrapperLinkDefCatalog);

    /// <summary>
    /// Создаёт иерархическое дерево классификации связей.
    /// </summary>
    /// <param name="wrapperLinkDefClassificationTree">Обёрнутое иерархическое дерево классификации связей.</param>
    /// <returns>Иерархическое дерево классификации связей.</returns>
    ILinkDefClassificationTree CreateLinkDefClassificationTree(LinkDefClassificationTree wrapperLinkDefClassificationTree);

    /// <summary>
    /// Создаёт группу связей.
    /// </summary>
    /// <param name="wrapperLinkDefGroup">Обёрнутое группа связей.</param>
    /// <returns>Группа связей.</returns>
    ILinkDefGroup CreateLinkDefGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefGroup wrapperLinkDefGroup);

    /// <summary>
    /// Создаёт определение связи.
    /// </summary>
    /// <param name="wrapperLinkDefinition">Обёрнутое определение связи.</param>
    /// <returns>Определение связи.</returns>
    ILinkDefinition CreateLinkDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinition wrapperLinkDefinition);

    /// <summary>
    /// Создаёт определение конца связи.
    /// </summary>
    /// <param name="wrapperLinkDefinitionEnd">Обёрнутое определение конца связи.</param>
    /// <returns>Определение конца связи.</returns>
    ILinkDefinitionEnd CreateLinkDefinitionEnd(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd wrapperLinkDefinitionEnd);

    /// <summary>
    /// Создаёт обёртку для объектов обёрнутых формул.
    /// </summary>
    /// <param name="wrapperLinkedPropertyInfo">Обёрнутое обёртка для объектов обёрнутых формул.</param>
    /// <returns>Обёртка для объектов обёрнутых формул.</returns>
    ILinkedPropertyInfo CreateLinkedPropertyInfo(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.ILinkedPropertyInfo wrapperLinkedPropertyInfo);

    /// <summary>
    /// Создаёт экземпляр связи.
    /// </summary>
    /// <param name="wrapperLinkInstance">Обёрнутое экземпляр связи.</param>
    /// <returns>Экземпляр связи.</returns>
    ILinkInstance CreateLinkInstance(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance wrapperLinkInstance);
	
	/// <summary>
	/// Создаёт почтовая система.
	/// </summary>
	/// <param name="wrapperMailNotificationSystem">Обёрнутое почтовая система.</param>
	/// <returns>Почтовая система.</returns>
	IMailNotificationSystem CreateMailNotificationSystem(Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IMailNotificationSystem wrapperMailNotificationSystem);
	
	/// <summary>
	/// Создаёт дерево классификации единиц измерений.
	/// </summary>
	/// <param name="wrapperMeasureClassificationTree">Обёрнутое дерево классификации единиц измерений.</param>
	/// <returns>Дерево классификации единиц измерений.</returns>
	IMeasureClassificationTree CreateMeasureClassificationTree(MeasureClassificationTree wrapperMeasureClassificationTree);
	
	/// <summary>
	/// Создаёт объект измерения.
	/// </summary>
	/// <param name="wrapperMeasureEntity">Обёрнутое объект измерения.</param>
	/// <returns>Объект измерения.</returns>
	IMeasureEntity CreateMeasureEntity(Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity wrapperMeasureEntity);
	
	/// <summary>
	/// Создаёт единица измерения.
	/// </summary>
	/// <param name="wrapperMeasureUnit">Обёрнутое единица измерения.</param>
	/// <returns>Единица измерения.</returns>
	IMeasureUnit CreateMeasureUnit(Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit wrapperMeasureUnit);
	
	/// <summary>
	/// Создаёт справочник множественной классификации.
	/// </summary>
	/// <param name="wrapperMultiCatalogedItem">Обёрнутое справочник множественной классификации.</param>
	/// <returns>Справочник множественной классификации.</returns>
	IMultiCatalogedItem CreateMultiCatalogedItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem wrapperMultiCatalogedItem);
	
	/// <summary>
	/// Создаёт группа множественной классификации.
	/// </summary>
	/// <param name="wrapperMultiGroup">Обёрнутое группу множественной классификации.</param>
	/// <returns>Группа множественной классификации.</returns>
	IMultiGroup CreateMultiGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup wrapperMultiGroup);

    /// <summary>
    /// Создаёт обёртку источника значений свойств из контрактов.
    /// </summary>
    /// <param name="wrapperNestedContractPropertySourceWrapper">Обёрнутое обёртка источника значений свойств из контрактов</param>
    /// <returns>Обёртка обёртка источника значений свойств из контрактов</returns>
    INestedContractPropertySourceWrapper CreateNestedContractPropertySourceWrapper(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper wrapperNestedContractPropertySourceWrapper);
	
	/// <summary>
	/// Создаёт система уведомлений.
	/// </summary>
	/// <param name="wrapperNotificationSystem">Обёрнутое система уведомлений.</param>
	/// <returns>Система уведомлений.</returns>
	INotificationSystem CreateNotificationSystem(Welletec.Polynom.Wrapper.Notifications.Extensions.Model.INotificationSystem wrapperNotificationSystem);
	
	/// <summary>
	/// Создаёт нумератор.
	/// </summary>
	/// <param name="wrapperNumerator">Обёрнутое нумератор.</param>
	/// <returns>Нумератор.</returns>
	INumerator CreateNumerator(Welletec.Polynom.Wrapper.Common.Extensions.Model.Numerators.INumerator wrapperNumerator);
	
	/// <summary>
	/// Создаёт определение оптического свойства.
	/// </summary>
	/// <param name="wrapperOpticPropertyDefinition">Обёрнутое определение оптического свойства.</param>
	/// <returns>Определение оптического свойства.</returns>
	IOpticPropertyDefinition CreateOpticPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition wrapperOpticPropertyDefinition);
	
	/// <summary>
	/// Создаёт значение оптического свойства.
	/// </summary>
	/// <param name="wrapperOpticPropertyValue">Обёрнутое значение оптического свойства.</param>
	/// <returns>Значение оптического свойства.</returns>
	IOpticPropertyValue CreateOpticPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyValue wrapperOpticPropertyValue);
	
	/// <summary>
	/// Создаёт назначенное понятие.
	/// </summary>
	/// <param name="wrapperOverlappedAppointedConcept">Обёрнутое понятие.</param>
	/// <returns>Назначенное понятие.</returns>
	IOverlappedAppointedConcept CreateOverlappedAppointedConcept(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept wrapperOverlappedAppointedConcept);
	
	/// <summary>
	/// Создаёт документ.
	/// </summary>
	/// <param name="wrapperOwnedDocument">Обёрнутое документ.</param>
	/// <returns>Документ.</returns>
	IOwnedDocument CreateOwnedDocument(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IOwnedDocument wrapperOwnedDocument);
	
	/// <summary>
	/// Создаёт разрешение конкретной роли.
	/// </summary>
	/// <param name="wrapperPermission">Обёрнутое разрешение конкретной роли.</param>
	/// <returns>Разрешение конкретной роли.</returns>
	IPermission CreatePermission(Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermission wrapperPermission);
	
	/// <summary>
	/// Создаёт разрешение.
	/// </summary>
	/// <param name="wrapperPermissionItem">Обёрнутое разрешение.</param>
	/// <returns>Разрешение.</returns>
	IPermissionItem CreatePermissionItem(Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermissionItem wrapperPermissionItem);
	
	/// <summary>
	/// Создаёт должность.
	/// </summary>
	/// <param name="wrapperPosition">Обёрнутое должность.</param>
	/// <returns>Должность.</returns>
	IPosition CreatePosition(Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition wrapperPosition);
	
	/// <summary>
	/// Создаёт справочник определений свойств.
	/// </summary>
	/// <param name="wrapperPropDefCatalog">Обёрнутое справочник определений свойств.</param>
	/// <returns>Справочник определений свойств.</returns>
	IPropDefCatalog CreatePropDefCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefCatalog wrapperPropDefCatalog);
	
	/// <summary>
	/// Создаёт иерархическое дерево классификации определения свойств.
	/// </summary>
	/// <param name="wrapperPropDefClassificationTree">Обёрнутое иерархическое дерево классификации определения свойств.</param>
	/// <returns>Иерархическое дерево классификации определения свойств.</returns>
	IPropDefClassificationTree CreatePropDefClassificationTree(PropDefClassificationTree wrapperPropDefClassificationTree);
	
	/// <summary>
	/// Создаёт группу определений свойств.
	/// </summary>
	/// <param name="wrapperPropDefGroup">Обёрнутое группу определений свойств.</param>
	/// <returns>Группа определений свойств.</returns>
	IPropDefGroup CreatePropDefGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup wrapperPropDefGroup);
	
	/// <summary>
	/// Создаёт свойство.
	/// </summary>
	/// <param name="wrapperProperty">Обёрнутое свойство.</param>
	/// <returns>Свойство.</returns>
	IProperty CreateProperty(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty wrapperProperty);
	
	/// <summary>
	/// Создаёт элемент области свойств владельца.
	/// </summary>
	/// <param name="wrapperPropertyOwnerScopeItem">Обёрнутое элемент области свойств владельца.</param>
	/// <returns>Элемент области свойств владельца.</returns>
	IPropertyOwnerScopeItem CreatePropertyOwnerScopeItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem wrapperPropertyOwnerScopeItem);
	
	/// <summary>
	/// Создаёт источник свойств.
	/// </summary>
	/// <param name="wrapperPropertySource">Обёрнутое источник свойств.</param>
	/// <returns>Источник свойств.</returns>
	IPropertySource CreatePropertySource(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource wrapperPropertySource);

    /// <summary>
    /// Wraps the internal RabbitMQ configuration model object and returns its public API
    /// counterpart. As with the external authorization above, the parameter keeps its full
    /// namespace because the returned interface has the same short name.
    /// </summary>
    IRabbitMqConfiguration CreateRabbitMqConfiguration(Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration wrapperRabbitMqConfiguration);

    /// <summary>
    /// Создаёт справочник.
    /// </summary>
    /// <param name="wrapperReference">Обёрнутое справочник.</param>
    /// <returns>Справочник.</returns>
    IReference CreateReference(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference wrapperReference);

    /// <summary>
    /// Создаёт права доступа роли к справочнику.
    /// </summary>
    /// <param name="wrapperReferenceRight">Обёрнутое права доступа роли к справочнику.</param>
    /// <returns>Права доступа роли к справочнику.</returns>
    IReferenceRight CreateReferenceRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight wrapperReferenceRight);

    /// <summary>
    /// Создаёт параметры безопасности справочника.
    /// </summary>
    /// <param name="wrapperReferenceSecurity">Обёрнутое параметры безопасности справочника.</param>
    /// <returns>Параметры безопасности справочника.</returns>
    IReferenceSecurity CreateReferenceSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity wrapperReferenceSecurity);

    /// <summary>
    /// Создаёт ограниченный список элементов.
    /// </summary>
    /// <param name="wrapperRestrictedList">Обёрнутое ограниченный список элементов.</param>
    /// <returns>Ограниченный список элементов.</returns>
    IRestrictedList CreateRestrictedList(Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList wrapperRestrictedList);

    /// <summary>
    /// Создаёт запись объекта владельца для ограниченного списка.
    /// </summary>
    /// <param name="wrapperRestrictedListGroupPropertyOwnerItem">Обёрнутое запись объекта владельца для ограниченного списка.</param>
    /// <returns>Запись объекта владельца для ограниченного списка.</returns>
    IRestrictedListGroupPropertyOwnerItem CreateRestrictedListGroupPropertyOwnerItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListGroupPropertyOwnerItem wrapperRestrictedListGroupPropertyOwnerItem);

    /// <summary>
    /// Создаёт запись роли для ограниченного списка.
    /// </summary>
    /// <param name="wrapperRestrictedListRole">Обёрнутое запись роли для ограниченного списка.</param>
    /// <returns>Запись роли для ограниченного списка.</returns>
    IRestrictedListRole CreateRestrictedListRole(IRestrictedListRoleItem wrapperRestrictedListRole);

    /// <summary>
    /// Создаёт роль.
    /// </summary>
    /// <param name="wrapperRole">Обёрнутое роль.</param>
    /// <returns>Роль.</returns>
    IRole CreateRole(Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole wrapperRole);

    /// <summary>
    /// Создаёт определение фрагмента насыщенного текста.
    /// </summary>
    /// <param name="wrapperRtfPropertyDefinition">Обёрнутое определение фрагмента насыщенного текста.</param>
    /// <returns>Определение фрагмента насыщенного текста.</returns>
    IRtfPropertyDefinition CreateRtfPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition wrapperRtfPropertyDefinition);

    /// <summary>
    /// Создаёт значение фрагмента насыщенного текста.
    /// </summary>
    /// <param name="wrapperRtfPropertyValue">Обёрнутое значение фрагмента насыщенного текста.</param>
    /// <returns>Значение фрагмента насыщенного текста.</returns>
    IRtfPropertyValue CreateRtfPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue wrapperRtfPropertyValue);
	
	/// <summary>
	/// Создаёт отражение классификатора времени выполнения.
	/// </summary>
	/// <param name="wrapperRunTimeClassifierReflection">Обёрнутое отражение классификатора времени выполнения.</param>
	/// <returns>Отражение классификатора времени выполнения.</returns>
	IRunTimeClassifierReflection CreateRunTimeClassifierReflection(Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.IRunTimeClassifierReflection wrapperRunTimeClassifierReflection);
	
	/// <summary>
	/// Создаёт дерево классификации раздела.
	/// </summary>
	/// <param name="wrapperScopeClassificationTree">Обёрнутое дерево классификации раздела.</param>
	/// <returns>Дерево классификации раздела.</returns>
	IScopeClassificationTree CreateScopeClassificationTree(ScopeClassificationTree wrapperScopeClassificationTree);
	
	/// <summary>
	/// Создаёт иерархическое дерево раздела.
	/// </summary>
	/// <param name="wrapperScopeTree">Обёрнутое иерархическое дерево раздела.</param>
	/// <returns>Иерархическое дерево раздела.</returns>
	IScopeTree CreateScopeTree(ScopeTree wrapperScopeTree);
	
	/// <summary>
	/// Создаёт управление безопасностью.
	/// </summary>
	/// <param name="wrapperSecurityManager">Обёрнутое управление безопасностью.</param>
	/// <returns>Управление безопасностью.</returns>
	ISecurityManager CreateSecurityManager(Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager wrapperSecurityManager);
	
	/// <summary>
	/// Создаёт дерево технологических объектов системы безопасности.
	/// </summary>
	/// <param name="wrapperSecurityTree">Обёрнутое дерево технологических объектов системы безопасности.</param>
	/// <returns>Дерево технологических объектов системы безопасности.</returns>
	ISecurityTree CreateSecurityTree(Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree wrapperSecurityTree);
	
	/// <summary>
	/// Создаёт серию номеров.
	/// </summary>
	/// <param name="wrapperSerialNumbers">Обёрнутое серию номеров.</param>
	/// <returns>Серию номеров.</returns>
	ISerialNumbers CreateSerialNumbers(Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumbers wrapperSerialNumbers);

    /// <summary>
    /// Создаёт группу записей журнала регистрации событий, сгруппированными по интересующей пары {FromDate ; ToDate}.
    /// </summary>
    /// <param name="wrapperSessionRecordsGroup">Обёрнутый объект записей журнала регистрации событий.</param>
    /// <returns>Группа записей журнала регистрации событий, сгруппированными по интересующей пары {FromDate ; ToDate}.</returns>
    ISessionRecordsGroup CreateSessionRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup wrapperSessionRecordsGroup);
    
    /// <summary>
	/// Создаёт определение свойства множества.
	/// </summary>
	/// <param name="wrapperSetPropertyDefinition">Обёрнутое определение свойства множества.</param>
	/// <returns>Определение свойства множества.</returns>
	ISetPropertyDefinition CreateSetPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition wrapperSetPropertyDefinition);
	
	/// <summary>
	/// Создаёт элемент единицы измерения в определении свойства множества.
	/// </summary>
	/// <param name="wrapperSetPropertyDefinitionItem">Обёрнутое элемент единицы измерения в определении свойства множества.</param>
	/// <returns>Элемент единицы измерения в определении свойства множества.</returns>
	ISetPropertyDefinitionItem CreateSetPropertyDefinitionItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem wrapperSetPropertyDefinitionItem);
	
	/// <summary>
	/// Создаёт значение свойства множества.
	/// </summary>
	/// <param name="wrapperSetPropertyValue">Обёрнутое значение свойства множества.</param>
	/// <returns>Значение свойства множества.</returns>
	ISetPropertyValue CreateSetPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue wrapperSetPropertyValue);

    /// <summary>
    /// Создаёт запись таблицы схожих символов.
    /// </summary>
    /// <param name="wrapperSimilarCharacters">Обёрнутое запись таблицы схожих символов.</param>
    /// <returns>Запись таблицы схожих символов.</returns>
    ISimilarCharacters CreateSimilarCharacters(Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters wrapperSimilarCharacters);

    /// <summary>
    /// Создаёт таблицу схожих по насыщенности полутонов серого символов.
    /// </summary>
    /// <param name="wrapperSimilarCharactersTable">Обёрнутое таблицу схожих по насыщенности полутонов серого символов.</param>
    /// <returns>Таблица схожих по насыщенности полутонов серого символов.</returns>
    ISimilarCharactersTable CreateSimilarCharactersTable(Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharactersTable wrapperSimilarCharactersTable);
	
	/// <summary>
	/// Создаёт простое условие.
	/// </summary>
	/// <param name="wrapperSimpleCondition">Обёрнутое простое условие.</param>
	/// <returns>Простое условие.</returns>
	ISimpleCondition CreateSimpleCondition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition wrapperSimpleCondition);

    /// <summary>
    /// Создаёт параметры SSL взаимодействия.
    /// </summary>
    /// <param name="wrapperSslConfiguration">Обёрнутое параметры SSL взаимодействия.</param>
    ISslConfiguration CreateSslConfiguration(Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration wrapperSslConfiguration);

    /// <summary>
    /// Создаёт обертку статистического элемента.
    /// </summary>
    /// <param name="wrapperStatisticItem">Обернутый статистический элемент.</param>
    /// <returns>Обертка статистического элемента.</returns>
    IStatisticItem CreateStatisticItem(Welletec.Polynom.Wrapper.Common.Extensions.Statistic.IStatisticItem wrapperStatisticItem);
	
	/// <summary>
	/// Создаёт хранилище.
	/// </summary>
	/// <param name="wrapperStorage">Обёрнутое хранилище.</param>
	/// <returns>Хранилище.</returns>
	IStorage CreateStorage(Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage wrapperStorage);
	
	/// <summary>
	/// Создаёт определение условия из справочника.
	/// </summary>
	/// <param name="wrapperStoredCondition">Обёрнутое определение условия из справочника.</param>
	/// <returns>Определение условия из справочника.</returns>
	IStoredCondition CreateStoredCondition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IStoredCondition wrapperStoredCondition);
	
	/// <summary>
	/// Создаёт строковый атрибут.
	/// </summary>
	/// <param name="wrapperStringAttribute">Обёрнутое строковый атрибут.</param>
	/// <returns>Строковый атрибут.</returns>
	IStringAttribute CreateStringAttribute(Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes.IStringAttribute wrapperStringAttribute);
	
	/// <summary>
	/// Создаёт определение строкового свойства.
	/// </summary>
	/// <param name="wrapperStringPropertyDefinition">Обёрнутое определение строкового свойства.</param>
	/// <returns>Определение строкового свойства.</returns>
	IStringPropertyDefinition CreateStringPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition wrapperStringPropertyDefinition);
	
	/// <summary>
	/// Создаёт строковое значение свойства.
	/// </summary>
	/// <param name="wrapperStringPropertyValue">Обёрнутое строковое значение свойства.</param>
	/// <returns>Строковое значение свойства.</returns>
	IStringPropertyValue CreateStringPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyValue wrapperStringPropertyValue);

    /// <summary>
    /// Создаёт право доступа роли к справочнику понятий понятийной структуры.
    /// </summary>
    /// <param name="wrapperStructureConceptRight">Обёрнутое права доступа роли к справочнику понятий понятийной структуры.</param>
    /// <returns>Право доступа роли к справочнику понятий понятийной структуры.</returns>
    IStructureConceptRight CreateStructureConceptRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight wrapperStructureConceptRight);

    /// <summary>
    /// Создаёт параметры безопасности справочника понятий понятийной структуры.
    /// </summary>
    /// <param name="wrapperStructureConceptSecurity">Обёрнутое параметры безопасности справочника понятий понятийной структуры.</param>
    /// <returns>Параметры безопасности справочника понятий понятийной структуры.</returns>
    IStructureConceptSecurity CreateStructureConceptSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity wrapperStructureConceptSecurity);

    /// <summary>
    /// Создаёт право доступа роли к понятийной структуре.
    /// </summary>
    /// <param name="wrapperStructureRight">Обёрнутое право доступа роли к понятийной структуре.</param>
    /// <returns>Право доступа роли к понятийной структуре.</returns>
    IStructureRight CreateStructureRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight wrapperStructureRight);

    /// <summary>
    /// Создаёт параметры безопасности понятийной структуры.
    /// </summary>
    /// <param name="wrapperStructureSecurity">Обёрнутое параметры безопасности понятийной структуры.</param>
    /// <returns>Параметры безопасности понятийной структуры.</returns>
    IStructureSecurity CreateStructureSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity wrapperStructureSecurity);

    /// <summary>
    /// Создаёт таблицу.
    /// </summary>
    /// <param name="wrapperTable">Обёрнутое таблицу.</param>
    /// <returns>Таблица.</returns>
    ITable CreateTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable wrapperTable);

    /// <summary>
    /// Создаёт ячейку таблицы.
    /// </summary>
    /// <param name="wrapperTableCell">Обёрнутое ячейку таблицы.</param>
    /// <returns>Ячейка таблицы.</returns>
    ITableCell CreateTableCell(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell wrapperTableCell);

    /// <summary>
    /// Создаёт значение ячейки таблицы.
    /// </summary>
    /// <param name="wrapperTableCellValue">Обёрнутое значение ячейки таблицы.</param>
    /// <returns>Значение ячейки таблицы.</returns>
    ITableCellValue CreateTableCellValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue wrapperTableCellValue);

    /// <summary>
    /// Создаёт колонку таблицы.
    /// </summary>
    /// <param name="wrapperTableColumn">Обёрнутое колонку таблицы.</param>
    /// <returns>Колонка таблицы.</returns>
    ITableColumn CreateTableColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn wrapperTableColumn);

    /// <summary>
    /// Создаёт определение колонки таблицы.
    /// </summary>
    /// <param name="wrapperTableColumnDefinition">Обёрнутое определение колонки таблицы.</param>
    /// <returns>Определение колонки таблицы.</returns>
    ITableColumnDefinition CreateTableColumnDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition wrapperTableColumnDefinition);

    /// <summary>
    /// Создаёт определение таблицы.
    /// </summary>
    /// <param name="wrapperTablePropertyDefinition">Обёрнутое определение таблицы.</param>
    /// <returns>Определение таблицы.</returns>
    ITablePropertyDefinition CreateTablePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition wrapperTablePropertyDefinition);
	
	/// <summary>
	/// Создаёт определение колонки таблицы.
	/// </summary>
	/// <param name="wrapperTablePropertyDefinitionColumn">Обёрнутое определение колонки таблицы.</param>
	/// <returns>Определение колонки таблицы.</returns>
	ITablePropertyDefinitionColumn CreateTablePropertyDefinitionColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinitionColumn wrapperTablePropertyDefinitionColumn);
	
	/// <summary>
	/// Создаёт строка таблицы.
	/// </summary>
	/// <param name="wrapperTablePropertyRow">Обёрнутое строка таблицы.</param>
	/// <returns>Строка таблицы.</returns>
	ITablePropertyRow CreateTablePropertyRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow wrapperTablePropertyRow);
	
	/// <summary>
	/// Создаёт значение таблицы.
	/// </summary>
	/// <param name="wrapperTablePropertyValue">Обёрнутое значение таблицы.</param>
	/// <returns>Значение таблицы.</returns>
	ITablePropertyValue CreateTablePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue wrapperTablePropertyValue);

    /// <summary>
    /// Создаёт значение колонки таблицы.
    /// </summary>
    /// <param name="wrapperTablePropertyValueColumn">Обёрнутое значение колонки таблицы.</param>
    /// <returns>Значение колонки таблицы.</returns>
    ITablePropertyValueColumn CreateTablePropertyValueColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn wrapperTablePropertyValueColumn);

    /// <summary>
    /// Создаёт строка таблицы.
    /// </summary>
    /// <param name="wrapperTableRow">Обёрнутое строка таблицы.</param>
    /// <returns>Строка таблицы.</returns>
    ITableRow CreateTableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow wrapperTableRow);

    /// <summary>
    /// Создаёт заявку.
    /// </summary>
    /// <param name="wrapperTicket">Обёрнутое заявку.</param>
    /// <returns>Заявку.</returns>
    ITicket CreateTicket(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket wrapperTicket);

    /// <summary>
    /// Создаёт сообщение заявки.
    /// </summary>
    /// <param name="wrapperTicketMessage">Обёрнутое сообщение заявки.</param>
    /// <returns>Сообщение заявки.</returns>
    ITicketMessage CreateTicketMessage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage wrapperTicketMessage);

    /// <summary>
    /// Создаёт сервис для назначения понятий в заявках.
    /// </summary>
    /// <returns>Сервис для назначения понятий в заявках.</returns>
    ITicketConceptAppointer CreateTicketConceptAppointer();
	
	/// <summary>
	/// Создаёт журнал заявок.
	/// </summary>
	/// <param name="wrapperTicketsLog">Обёрнутое журнал заявок.</param>
	/// <returns>Журнал заявок.</returns>
	ITicketsLog CreateTicketsLog(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLog wrapperTicketsLog);
	
	/// <summary>
	/// Создаёт запись журнала заявок.
	/// </summary>
	/// <param name="wrapperTicketsLogRecord">Обёрнутое запись журнала заявок.</param>
	/// <returns>Запись журнала заявок.</returns>
	ITicketsLogRecord CreateTicketsLogRecord(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord wrapperTicketsLogRecord);
	
	/// <summary>
	/// Создаёт менеджер заявок.
	/// </summary>
	/// <param name="wrapperTicketsManager">Обёрнутое менеджер заявок.</param>
	/// <returns>Менеджер заявок.</returns>
	ITicketsManager CreateTicketsManager(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager wrapperTicketsManager);
	
	/// <summary>
	/// Создаёт хранилище контекста заявки структурного пункта.
	/// </summary>
	/// <param name="wrapperTicketStructureItemContextStorage">Обёрнутое хранилище контекста заявки структурного пункта.</param>
	/// <returns>Хранилище контекста заявки структурного пункта.</returns>
	ITicketStructureItemContextStorage CreateTicketStructureItemContextStorage(Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage wrapperTicketStructureItemContextStorage);

    /// <summary>
    /// Создаёт управляемую транзакцию.
    /// </summary>
    /// <param name="wrapperTransaction">Обёрнутое управляемую транзакцию.</param>
    /// <returns>Управляемая транзакция.</returns>
    ITransaction CreateTransaction(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction wrapperTransaction);

    /// <summary>
    /// Создаёт группу записей транзакций журнала регистрации событий.
    /// </summary>
    /// <param name="wrapperTransactionRecordsGroup">Обёрнутый объект записей транзакций.</param>
    /// <returns>Группа записей транзакций журнала регистрации событий.</returns>
    ITransactionRecordsGroup CreateTransactionRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup wrapperTransactionRecordsGroup);

    /// <summary>
    /// Создаёт объект класса "Объект дерева".
    /// </summary>
    /// <param name="wrapperTreeNode">Обёрнутое объект класса "Объект дерева".</param>
    /// <returns>Объект класса "Объект дерева".</returns>
    ITreeNode CreateTreeNode(TreeElement wrapperTreeNode);

    /// <summary>
    /// Создаёт пользователя.
    /// </summary>
    /// <param name="wrapperUser">Обёрнутое пользователь.</param>
    /// <returns>Пользователь.</returns>
    IUser CreateUser(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser wrapperUser);

    /// <summary>
    /// Создаёт опции пользователя.
    /// </summary>
    /// <param name="wrapperUserOptions">Обёрнутое опции пользователя.</param>
    /// <returns>Опции пользователя.</returns>
    IUserOptions CreateUserOptions(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions wrapperUserOptions);

    /// <summary>
    /// Создаёт опции пользователя для ограниченных списков.
    /// </summary>
    /// <param name="wrapperUserOptionsForRestrictedList">Обёрнутое опции пользователя для ограниченных списков.</param>
    /// <returns>Опции пользователя для ограниченных списков.</returns>
    IUserOptionsForRestrictedList CreateUserOptionsForRestrictedList(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList wrapperUserOptionsForRestrictedList);

    /// <summary>
    /// Создаёт пользовательские настройки для таблицы.
    /// </summary>
    /// <param name="wrapperUserTableSettings">Обёрнутое пользовательские настройки для таблицы.</param>
    /// <returns>Пользовательские настройки для таблицы.</returns>
    IUserTableSettings CreateUserTableSettings(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings wrapperUserTableSettings);
	
	/// <summary>
	/// Создаёт точка зрения.
	/// </summary>
	/// <param name="wrapperViewpoint">Обёрнутое точка зрения.</param>
	/// <returns>Точка зрения.</returns>
	IViewpoint CreateViewpoint(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint wrapperViewpoint);
	
	/// <summary>
	/// Создаёт справочник точек зрения.
	/// </summary>
	/// <param name="wrapperViewpointCatalog">Обёрнутое справочник точек зрения.</param>
	/// <returns>Справочник точек зрения.</returns>
	IViewpointCatalog CreateViewpointCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog wrapperViewpointCatalog);
	
	/// <summary>
	/// Создаёт таблица 2Д вида.
	/// </summary>
	/// <param name="wrapperViewpoint2dFactoryTable">Обёрнутое таблица 2Д вида.</param>
	/// <returns>Таблица 2Д вида.</returns>
	IViewpoint2dFactoryTable CreateViewpoint2dFactoryTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint2dFactoryTable wrapperViewpoint2dFactoryTable);
	
	/// <summary>
	/// Создаёт таблица 3Д вида.
	/// </summary>
	/// <param name="wrapperViewpoint3dFactoryTable">Обёрнутое таблица 3Д вида.</param>
	/// <returns>Таблица 3Д вида.</returns>
	IViewpoint3dFactoryTable CreateViewpoint3dFactoryTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint3dFactoryTable wrapperViewpoint3dFactoryTable);
	
	/// <summary>
	/// Создаёт строка таблицы вида.
	/// </summary>
	/// <param name="wrapperViewpointFactoryTableRow">Обёрнутое строка таблицы вида.</param>
	/// <returns>Строка таблицы вида.</returns>
	IViewpointFactoryTableRow CreateViewpointFactoryTableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow wrapperViewpointFactoryTableRow);
	
	/// <summary>
	/// Создаёт группа точек зрения.
	/// </summary>
	/// <param name="wrapperViewpointGroup">Обёрнутое группа точек зрения.</param>
	/// <returns>Группа точек зрения.</returns>
	IViewpointGroup CreateViewpointGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup wrapperViewpointGroup);
	
	/// <summary>
	/// Создаёт описание структуры таблицы.
	/// </summary>
	/// <param name="wrapperViewpointTableDefinition">Обёрнутое описание структуры таблицы.</param>
	/// <returns>Описание структуры таблицы.</returns>
	IViewpointTableDefinition CreateViewpointTableDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition wrapperViewpointTableDefinition);

    /// <summary>
    /// Создать обертку объекта.
    /// </summary>
    /// <param name="objectToCreate">Исходный объект.</param>
    /// <returns>Обертка.</returns>
    object Create(object objectToCreate);
	
	/// <summary>
	/// Создать член обертки коллекции.
	/// </summary>
	/// <typeparam name="TSource">Тип элементов в источнике.</typeparam>
	/// <typeparam name="TResult">Тип элементов в результирующей коллекции.</typeparam>
	/// <param name="collection">Коллекция.</param>
	/// <param name="owner">Объект, которому принадлежит коллекция.</param>
	/// <param name="propertyName">Имя свойства, которое хранит коллекцию в объекте-владельце.</param>
	/// <returns>Член обертки коллекции.</returns>
	ICollectionWrappingMember<TResult> CreateCollectionMember<TSource, TResult>(IModelCollection<TSource> collection, object owner, string propertyName = null);
	
	/// <summary>
	/// Создать одноразовую (ленивую) ссылку на член обертки коллекции.
	/// </summary>
	/// <typeparam name="TSource">Тип элементов в источнике.</typeparam>
	/// <typeparam name="TResult">Тип элементов в результирующей коллекции.</typeparam>
	/// <param name="collection">Коллекция.</param>
	/// <param name="owner">Объект, которому принадлежит коллекция.</param>
	/// <param name="propertyName">Имя свойства, которое хранит коллекцию в объекте-владельце.</param>
	/// <returns>Одноразовая (ленивая) ссылка на член обертки коллекции.</returns>
	SoftReference<ICollectionWrappingMember<TResult>> CreateSoftCollectionMember<TSource, TResult>(IModelCollection<TSource> collection, object owner, string propertyName);

	ICollectionWrappingMember<TResult> EnsureCollectionMember<TSource, TResult>(ref SoftReference<ICollectionWrappingMember<TResult>> member, IModelCollection<TSource> collection, object owner, string propertyName = null);

	INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.INamedPropertyOwnerScope wrapperNamedPropertyOwnerScope);
	
	/// <summary>
	/// Создаёт запущенный бизнес-процесс.
	/// </summary>
	/// <param name="wrapperBusinessProcess">Обёрнутое запущенный бизнес-процесс.</param>
	/// <returns>Запущенный бизнес-процесс.</returns>
    public IBusinessProcess CreateBusinessProcess(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess wrapperBusinessProcess);
	
	/// <summary>
	/// Создаёт контекст заявки структурного пункта.
	/// </summary>
	/// <param name="wrapperTicketStructureItemContext">Обёрнутое контекст заявки структурного пункта.</param>
	/// <returns>Контекст заявки структурного пункта.</returns>
	ITicketStructureItemContext CreateTicketStructureItemContext(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext wrapperTicketStructureItemContext);
	
	/// <summary>
	/// Создаёт менеджер миграции заявок.
	/// </summary>
	/// <param name="wrapperTicketMigrationManager">Обёрнутое менеджер миграции заявок.</param>
	/// <returns>Менеджер миграции заявок.</returns>
	ITicketMigrationManager CreateTicketMigrationManager(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMigrationManager wrapperTicketMigrationManager);
	
	/// <summary>
	/// Создаёт определение бизнес-процесса.
	/// </summary>
	/// <param name="wrapperBusinessProcessDefinition">Обёрнутое определение бизнес-процесса.</param>
	/// <returns>Определение бизнес-процесса.</returns>
	IBusinessProcessDefinition CreateBusinessProcessDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition wrapperBusinessProcessDefinition);
	
	/// <summary>
	/// Создаёт событие окончания процесса.
	/// </summary>
	/// <param name="wrapperFinishEvent">Обёрнутое событие окончания процесса.</param>
	/// <returns>Событие окончания процесса.</returns>
	IFinishEvent CreateFinishEvent(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IFinishEvent wrapperFinishEvent);
	
	/// <summary>
	/// Создаёт определение события окончания бизнес-процесса.
	/// </summary>
	/// <param name="wrapperFinishEventDefinition">Обёрнутое определение события окончания бизнес-процесса.</param>
	/// <returns>Определение события окончания бизнес-процесса.</returns>
	IFinishEventDefinition CreateFinishEventDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IFinishEventDefinition wrapperFinishEventDefinition);
	
	/// <summary>
	/// Создаёт шлюз с определенным потоком.
	/// </summary>
	/// <param name="wrapperGateway">Обёрнутое шлюз с определенным потоком.</param>
	/// <returns>Шлюз с определенным потоком.</returns>
	IGateway CreateGateway(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IGateway wrapperGateway);
	
	/// <summary>
	/// Создаёт определение компонента процесса "Шлюз".
	/// </summary>
	/// <param name="wrapperGatewayDefinition">Обёрнутое определение компонента процесса "Шлюз".</param>
	/// <returns>Определение компонента процесса "Шлюз".</returns>
	IGatewayDefinition CreateGatewayDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IGatewayDefinition wrapperGatewayDefinition);
	
	/// <summary>
	/// Создаёт линия.
	/// </summary>
	/// <param name="wrapperLane">Обёрнутое линия.</param>
	/// <returns>Линия.</returns>
	ILane CreateLane(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane wrapperLane);
	
	/// <summary>
	/// Создаёт определение компонента "Линия" бизнес-процесса.
	/// </summary>
	/// <param name="wrapperLaneDefinition">Обёрнутое определение компонента "Линия" бизнес-процесса.</param>
	/// <returns>Определение компонента "Линия" бизнес-процесса.</returns>
	ILaneDefinition CreateLaneDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition wrapperLaneDefinition);
	
	/// <summary>
	/// Создаёт поток последовательности.
	/// </summary>
	/// <param name="wrapperSequenceFlow">Обёрнутое поток последовательности.</param>
	/// <returns>Поток последовательности.</returns>
	ISequenceFlow CreateSequenceFlow(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ISequenceFlow wrapperSequenceFlow);
	
	/// <summary>
	/// Создаёт определение потока последовательности.
	/// </summary>
	/// <param name="wrapperSequenceFlowDefinition">Обёрнутое определение потока последовательности.</param>
	/// <returns>Определение потока последовательности.</returns>
	ISequenceFlowDefinition CreateSequenceFlowDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ISequenceFlowDefinition wrapperSequenceFlowDefinition);
	
	/// <summary>
	/// Создаёт событие начала процесса.
	/// </summary>
	/// <param name="wrapperStartEvent">Обёрнутое событие начала процесса.</param>
	/// <returns>Событие начала процесса.</returns>
	IStartEvent CreateStartEvent(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IStartEvent wrapperStartEvent);
	
	/// <summary>
	/// Создаёт определение события начала бизнес-процесса.
	/// </summary>
	/// <param name="wrapperStartEventDefinition">Обёрнутое определение события начала бизнес-процесса.</param>
	/// <returns>Определение события начала бизнес-процесса.</returns>
	IStartEventDefinition CreateStartEventDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition wrapperStartEventDefinition);
	
	/// <summary>
	/// Создаёт действие, выполняемое в рамках запущенного процесса.
	/// </summary>
	/// <param name="wrapperUserTask">Обёрнутое действие, выполняемое в рамках запущенного процесса.</param>
	/// <returns>Действие, выполняемое в рамках запущенного процесса.</returns>
	IUserTask CreateUserTask(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask wrapperUserTask);
	
	/// <summary>
	/// Создаёт определение компонента "Пользовательская задача" бизнес-процесса.
	/// </summary>
	/// <param name="wrapperUserTaskDefinition">Обёрнутое определение компонента "Пользовательская задача" бизнес-процесса.</param>
	/// <returns>Определение компонента "Пользовательская задача" бизнес-процесса.</returns>
	IUserTaskDefinition CreateUserTaskDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IUserTaskDefinition wrapperUserTaskDefinition);
}
