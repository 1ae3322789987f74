using System.Collections.Generic;
using System.Globalization;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity.ObjectSpace;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Полный реестр.
    /// </summary>
    public interface IFullMdmRegistry
    {
        ICollectionWrappingMember<TResult> EnsureCollectionWrappingMember<TSource, TResult>(ref Welletec.Polynom.Common.ManagedRef.SoftReference<ICollectionWrappingMember<TResult>> member, System.Func<IModelCollection<TSource>> collection, object owner, string propertyName = null, System.Func<IList<IPublisher>> publishersFunc = null, System.Func<Event, bool> eventFilter = null);

        /// <summary>
        /// Фабрика.
        /// </summary>
        IFullMdmFactory Factory { get; }

        /// <summary>
        /// Сессия.
        /// </summary>
        ISessionObjects SessionObjects { get; }

        /// <summary>
        /// Менеджер управления безопасностью.
        /// </summary>
        ISecurityManager SecurityManager { get; }

        /// <summary>
        /// Хранилище объектов.
        /// </summary>
        IStorage Storage { get; }

        /// <summary>
        /// Полнотекстовый индекс.
        /// </summary>
        IFullTextIndex FullTextIndex { get; }

        /// <summary>
        /// Указывает, является ли сессия эксклюзивной.
        /// </summary>
        bool IsExclusive { get; set; }

        /// <summary>
        /// Локальная настройка указывающая на какой язык будут сформированы значения иерархических перечислений
        /// при следующих операциях с объектной моделью
        /// Этот параметр действует на текущем потоке
        /// Все значения иерархических перечислений имеют множество значений на разных языках.
        /// Для доступа к которым требуется указать язык который необходимо использовать при формировании строкового
        /// значения иерархического перечисления.
        /// Возможные варианты: Русский, Английский, Германский.
        /// </summary>
        CultureInfo CurrentCultureInfo { get; set; }

        /// <summary>
        /// Реестр модели билетов.
        /// </summary>
        Wrapper.Tickets.Extensions.Model.ITicketsModelRegistry TicketsModelRegistry { get; }

        /// <summary>
        /// Регистратор журнальных записей.
        /// </summary>
        IEventLogRecordsModelRegistry EventLogRecordsModelRegistry { get; }

        /// <summary>
        /// Регистратор журнальных записей для логгинга операций.
        /// </summary>
        IEventLogRecordsModelRegistry EventLogRecordsModelRegistryLogWriter { get; }

        /// <summary>
        /// Пространство объектов.
        /// </summary>
        IObjectSpace ObjectSpace { get; }

        /// <summary>
        /// Получение или создание членов из пространства свойств.
        /// </summary>
        Properties.Extensions.Model.IPropertiesModelRegistry PropertiesModelRegistry { get; }

        /// <summary>
        /// Получение членов модели хранилища.
        /// </summary>
        Wrapper.Storage.Extensions.Model.IStorageModelRegistry StorageModelRegistry { get; }

        /// <summary>
        /// Менеджер транзакций.
        /// </summary>
        TransactionManager TransactionManager { get; }

        /// <summary>
        /// Менеджер управления ядром.
        /// </summary>
        ICoreObjectManager CoreObjectManager { get; }

        /// <summary>
        /// Менеджер подписок.
        /// </summary>
        ISubscriptionsManager SubscriptionsManager { get; }

        /// <summary>
        /// Реестр маппингов идентификаторов.
        /// </summary>
        IObjectIdMapper ObjectIdMapper { get; }

        /// <summary>
        /// Менеджер управления операциями.
        /// </summary>
        IOperationManager OperationManager { get; }

        /// <summary>
        /// Управление клиентским режимом.
        /// </summary>
        IClientModeControl ClientModeControl { get; }

        /// <summary>
        /// Реестр создания операций.
        /// </summary>
        IAsyncOperationRegistry AsyncOperationRegistry { get; }

        /// <summary>
        /// Реестр дерева.
        /// </summary>
        ITreeRegistry TreeRegistry { get; }

        /// <summary>
        /// Реестр условий.
        /// </summary>
        IConditionRegistry ConditionRegistry { get; }

        /// <summary>
        /// Реестр владельца области свойств.
        /// </summary>
        IPropertyOwnerScopeRegistry PropertyOwnerScopeRegistry { get; }

        /// <summary>
        /// Реестр ORM-параметров.
        /// </summary>
        IOrmRegistry OrmRegistry { get; }

        /// <summary>
        /// Реестр схожих имен. 
        /// </summary>
        ISimilarNameRegistry SimilarNameRegistry { get; }

        /// <summary>
        /// Реестр поискового движка.
        /// </summary>
        ISearchEngineRegistry SearchEngineRegistry { get; }

        /// <summary>
        /// Источник регистраторов журнала.
        /// </summary>
        EventLoggersSource EventLoggersSource { get; }

        /// <summary>
        /// РЕализация интерфейса IPropertyOwner.
        /// </summary>
        PropertyOwnerBehavior PropertyOwnerBehavior { get; }

        /// <summary>
        /// Инициирует сессию.
        /// </summary>
        void Register(IFullMdmFactory factory, ISessionObjects sessionObjects);

        /// <summary>
        /// Возвращает следующий идентификатор объекта из Ядра
        /// </summary>
        /// <param name="typeId">Тип объекта для получения нового идентификатора</param>
        int GetNextObjectId(int typeId);

        /// <summary>
        /// Получает объект из ядра.
        /// </summary>
        IModelObject GetModelObject(ApiObjectIdentifier apiObjectIdentifier);

        /// <summary>
        /// Создает групповой член на основе коллекции.
        /// </summary>
        /// <param name="collection">Коллекция</param>
        /// <param name="name">Имя группового свойства</param>
        /// <param name="owner">Объект - владелец группового свойства</param>
        ICollectionWrappingMember<TResult>
            CreateCollectionWrappingMember<TWrapper, TResult>(IEnumerable<TWrapper> collection, object owner,
                string name = null)
            where TResult : class, IApiObject;

        /// <summary>
        /// Получить зоны безопасности.
        /// </summary>
        /// <param name="propertyOwnerScope">Зона безопасности</param>
        /// <param name="simplify">Признак упрощения</param>
        IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(
            IPropertyOwnerScope propertyOwnerScope,
            bool simplify = false) where T : class, IPropertyOwner;

        /// <summary>
        /// Получает стратегии поиска.
        /// </summary>
        IEnumerable<Helpers.Locations.ILocateStrategy> LocationStrategies { get; }

        /// <summary>
        /// Проверка прав администратора и что импорт объекта возможен в выбранном состоянии.
        /// </summary>
        void CheckAdminAndImportAllowed();
    }
}
