/*
 * Wraps a lower-level reference object (WrapperReference) as an API object: the constructor stores
 * it, subscribes the base class's property subscriber to it and builds an identifier, and the
 * other members read from or delegate to that stored object. Related objects become API wrappers
 * through Registry.Factory. The two collections are created once and cached, while the role
 * properties ask the factory again on each read. Changing Name, IconCode or Description, and
 * creating a catalog, copying or deleting, go through event loggers from
 * Registry.EventLoggersSource, which receive a lambda that does the change on the wrapped object.
 * Scope queries are forwarded to the registry.
 */
using System.Dynamic;
using System.Linq.Expressions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Models;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using StringResources = Welletec.Polynom.Wrapper.FullMdm.Resources.StringResources;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using StandardReferences = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using EXTRA = Welletec.Polynom.Wrapper.FullMdm.Extra;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary> Справочник. </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Reference: ApiObject, IReference
    {
        /// <summary>
        /// Cached collection member for Entries; it stays null until Entries is first read.
        /// </summary>
        private ICollectionWrappingMember<IReferenceEntry> _entriesMember;
        /// <summary> Энтри справочника</summary>
        public IModelCollection<IReferenceEntry> Entries
        {
             // The ?? builds the member from WrapperReference.Entries only on the first read and
             // stores it, so later reads return the same Collection instead of a new wrapper each
             // time.
             get { return (_entriesMember ?? (_entriesMember = Registry.Factory.CreateCollectionMember<StandardReferences.IReferenceEntry, IReferenceEntry>(WrapperReference.Entries, this, nameof(Entries)))).Collection; }
        }

        private ICollectionWrappingMember<ICatalog> _catalogsMember;
        /// <summary> Каталоги справочника</summary>
        public IModelCollection<ICatalog> Catalogs
        {
             // Same create-once pattern as Entries, built over WrapperReference.Catalogs and kept
             // in _catalogsMember.
             get { return (_catalogsMember ?? (_catalogsMember = Registry.Factory.CreateCollectionMember<StandardReferences.ICatalog, ICatalog>(WrapperReference.Catalogs, this, nameof(Catalogs)))).Collection; }
        }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(MemberTypes.Role)]
        /// <summary> Документированный каталог</summary>
        public IDocumentCatalog DocumentCatalog
        {
            get
            { 
                // Unlike the collections, nothing is cached here: each read asks the factory
                // again, and the as-cast gives null if the factory result is not an
                // IDocumentCatalog.
                return Registry.Factory.Create(WrapperReference.DocumentCatalog) as IDocumentCatalog;
            }
        }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(MemberTypes.Role)]
        /// <summary> Роль полномочий справочника</summary>
        public IReferenceSecurity Security
        {
            get
            { 
                // Built anew on every read; the as-cast yields null if the factory result is not
                // an IReferenceSecurity.
                return Registry.Factory.Create(WrapperReference.Security) as IReferenceSecurity;
            }
        }
        
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(MemberTypes.Role)]
        /// <summary> Каталог, содержащий точку зрения</summary>
        public IViewpointCatalog ViewpointCatalog
        {
            get
            { 
                // Built anew on every read; null if the factory result is not an
                // IViewpointCatalog.
                return Registry.Factory.Create(WrapperReference.ViewpointCatalog) as IViewpointCatalog;
            }
        }

        /// <summary> Идентификатор объекта</summary>
        public System.Guid Id => WrapperReference.Id;

        /// <summary> Обертка над IReference</summary>
        public  StandardReferences.IReference WrapperReference { get; }

        /// <summary> Обертка над IDeleteable</summary>
        public  IDeleteable WrapperDeleteableApiObject => WrapperReference;

        /// <summary> Обертка над IPropertyOwnerScope</summary>
        public  Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperReference;

        /// <summary> Обертка над ILocateableApiObject</summary>
        public  Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperReference;

        /// <summary> Обертка над IAbleToHaveChangeableName</summary>
        public  Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperReference;

        /// <summary> Обертка над IAbleToHaveName</summary>
        public  Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperReference;

        /// <summary> Обертка над IAbleToHaveIcon</summary>
        public  Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperReference;

        /// <summary> Обертка над IAbleToHaveDescription</summary>
        public  Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperReference;

        /// <summary> Обертка над IStructureItem</summary>
        public  StandardReferences.IStructureItem WrapperStructureItem => WrapperReference;

        /// <summary> Гарантировано существует при жизни обертки нстанс Welletec.Polynom.Wrapper.FullMdm.EventLog.ReferenceLogger</summary>
        private ReferenceLogger ReferenceLogger => Registry.EventLoggersSource.ReferenceLogger;


        /// <summary>Получить объекты контейнера</summary>
        public IEnumerable<T> GetEnumerable<T>() where T: class, IPropertyOwner
        {
            // The wrapped reference, not this wrapper, is passed as the scope, so the objects are
            // gathered from the lower-level reference.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperReference);
        }

        /// <summary>Получить объекты контейнера</summary>
        public IModelCollection<T> ToCollection<T>() where T: class, IPropertyOwner
        {
            // Same scope as GetEnumerable, but the registry returns the objects as a model
            // collection.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperReference);
        }

        /// <summary>
        /// Обертка для доступа к GetPropertyOwnerScopeItems
        /// </summary>
        /// <param name="simplify"> Упростить область </param>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Unlike GetEnumerable and ToCollection, this passes the wrapper itself rather than
            // WrapperReference to the registry, along with the simplify flag.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        /// <summary>Проверка на содержание объекта в области</summary>
        /// <param name="propertyOwner">Объект-владелец свойств</param>
        /// <returns>Возвращает результат проверки (true/false)</returns>
        public bool Contains(IPropertyOwner propertyOwner)
        {
            // The null-conditional means a null propertyOwner is not rejected here; null is handed
            // on to the wrapped Contains.
            return WrapperReference.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        /// <summary>Получить расположение по умолчанию</summary>
        public string GetDefaultLocation()
        {
            return WrapperReference.GetDefaultLocation();
        }

        /// <summary> Добавить новый документ в справочник</summary>
        /// <param name="entry">Новый элемент, добавляемый в справочник</param>
        public void AddEntry(IReferenceEntry entry)
        {
            // entry must not be null, because its WrapperReferenceEntry is read before the call;
            // the wrapped entry goes to EnsureRoleEntry, with no logger involved.
            WrapperReference.EnsureRoleEntry(entry.WrapperReferenceEntry);
        }

        /// <summary> Удалить документальный объект из справочника</summary>
        /// <param name="entry">Удаляемый элемент</param>
        public void RemoveEntry(IReferenceEntry entry)
        {
            // Removal goes straight to the wrapped reference without a logger call, unlike Delete
            // and CreateCatalog.
            WrapperReference.DeleteReferenceEntry(entry.WrapperReferenceEntry);
        }


        /// <summary> Создает новый каталог справочника</summary>
        /// <param name="name">Наименование создаваемого элемента</param>
        /// <param name="iconCode">Код значка создаваемого элемента</param>
        /// <param name="isEntry">Признак элемента справочника</param>
        /// <param name="id">Идентификатор</param>
        /// <returns>Созданный справочный объект</returns>
        /// <param name="storageType"> Тип хранения объекта </param>
        public ICatalog CreateCatalog(string name, int? iconCode = null, bool? isEntry = null, System.Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // A supplied id is used only when HasId() accepts it; otherwise a fresh Guid is
            // generated. The creation runs inside the catalog logger with WrapperReference as the
            // owner, and the lower-level catalog it returns is adjusted below.
            var result = Registry.EventLoggersSource.CatalogLogger.LogCreating(() => WrapperReference.CreateCatalog(id.HasId() ? id.Value : System.Guid.NewGuid(), name), WrapperReference);
            // The icon code and entry flag are set only when the caller passed them, so null
            // arguments leave the values the new catalog was created with; these writes are not
            // sent through a logger.
            if(iconCode.HasValue)
                result.IconCode = iconCode.Value;
            if(isEntry.HasValue)
                result.IsEntry = isEntry.Value;
            // The lower-level catalog is wrapped by the factory before it is returned.
            return Registry.Factory.CreateCatalog(result);
        }

        /// <summary> Копировать</summary>
        /// <param name="nameOfTheCopy"> Имя создаваемой копии </param>
        /// <param name="options"> Параметры копирования (Root_To_Root или Copy_ContentOnly ) </param>
        public IReference Copy(string nameOfTheCopy, ClassificationCopyingOptions options)
        {
            // The options are converted to the lower-level enum by EnumConverter. The lambda
            // ignores its reference parameter and copies WrapperReference, and the copy returned
            // through the logger is wrapped as a new IReference.
            var result = ReferenceLogger.LogCopying((reference) => WrapperReference.Copy(nameOfTheCopy, FullMdm.Helpers.EnumConverter.FromClassificationCopyingOptions(options), null), WrapperReference);
            return Registry.Factory.CreateReference(result);
        }

        /// <summary>
        /// Удалить
        /// </summary>
        public void Delete()
        {
            // WrapperReference is already exposed as IDeleteable by WrapperDeleteableApiObject, so
            // the cast yields the same object; the delete runs inside the reference logger.
            ReferenceLogger.LogDeleting(() => (WrapperReference as IDeleteable).Delete(), WrapperReference);
        }

        /// <summary>Наименование</summary>
        public string Name
        {
            get { return WrapperReference.Name; }
            set
            {
                // Reading the current value first lets the setter skip equal assignments: "A" to
                // "A" calls nothing, while "A" to "B" passes old "A" and new "B" to the logger
                // with a lambda that writes "B" to the reference. For strings != compares
                // contents.
                var oldValue = Name;
                var newValue = value;
                if(oldValue != newValue)
                    ReferenceLogger.LogPropertyEditing<string>((reference, oldValue, newValue) => { reference.Name = newValue; }, 
                         WrapperReference, StringResources.Name, oldValue, newValue);
            }
        }

        /// <summary>Код значка</summary>
        public int IconCode
        {
            get { return WrapperReference.IconCode; }
            set
            {
                // Same change check as Name, on integers: 5 to 5 does nothing, while 5 to 7 goes
                // to the logger with both values.
                var oldValue = IconCode;
                var newValue = value;
                if(oldValue != newValue)
                    ReferenceLogger.LogPropertyEditing<int>((reference, oldValue, newValue) => { reference.IconCode = newValue; }, 
                         WrapperReference, StringResources.IconCode, oldValue, newValue);
            }
        }

        /// <summary>Примечание</summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get { return WrapperReference.Description; }
            set
            {
                // Same change check as Name, but the logger's WithoutValues method is called; the
                // old and new text are still passed to it.
                var oldValue = Description;
                var newValue = value;
                if(oldValue != newValue)
                    ReferenceLogger.LogPropertyEditingWithoutValues<string>((reference, oldValue, newValue) => { reference.Description = newValue; }, 
                        WrapperReference, StringResources.Description, oldValue, newValue);
            }
        }

        /// <inheritdoc />
        public Reference(StandardReferences.IReference wrapperReference, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            #region Define Code

            // Assigned first, because the subscription and identifier steps below both read
            // WrapperReference.
            WrapperReference = wrapperReference;

            // Subscribes the base class's MainPropertySubscriber to the wrapped reference at
            // PERSISTENCE_2 priority in PublisherIncluded mode.
            MainPropertySubscriber.SubscribeTo(WrapperReference, new SubscriptionInfo(SubscriptionPriority.PERSISTENCE_2), SubscriptionMode.PublisherIncluded);

            // The object type is found by parsing its name; if ObjectType has no member named
            // Reference, TryParse fails and Identifier is not set here.
            if (Enum.TryParse("Reference", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperReference.ObjectId);

            #endregion
        }

        /// <summary> Обертка над IStoreable</summary>
        public override ObjectStorageType WrapperStorageType 
            => EnumConverter.ToObjectStorageType(WrapperReference.StorageType);

        /// <summary> Обертка над IStoreable</summary>
        public override bool WrapperWriteAccess 
            => WrapperReference.WriteAccess;

        /// <summary> Обертка над IObject</summary>
        public override bool WrapperIsAlive()
            => (WrapperReference as IAbleToDie)?.IsAlive ?? default;

        /// <summary> Подписка всех на изменения всего служащих</summary>
        public override void WrapperSignAllDerived()
        {
            // The base step runs first, then the wrapped object's SignAllDerived, which is skipped
            // when that object is not an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperReference as IModelObject)?.SignAllDerived();
        }
    }
}
