using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Runtime.CompilerServices;
using WrapperBOSimpleProvider = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using WrapperCatalogization = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using WrapperPresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using WrapperFormulas = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс каталога формул.
    /// При обращении к свойствам класса идет взаимодействие с соответствующим несериализованным неизменяемым экземпляром доменного объекта полномочий FormulaCatalog.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FormulaCatalog : BaseCatalog, IFormulaCatalog
    {
        #region поля

        /// <summary>
        /// Коллекция дочерних объектов, входящих в коллекцию FormulaGroups
        /// </summary>
        private ICollectionWrappingMember<IFormulaGroup> _formulaGroupsMember;

        #endregion поля

        #region конструктор

        /// <summary>
        /// Инициализирует экземпляр класса каталогом формул.
        /// </summary>
        /// <param name="wrapperFormulaCatalog">Оболочка-источник.</param>
        /// <param name="registry">Фабрика-реестр объектов.</param>
        /// <param name="subscriptionsManager">Менеджер управления подпиской</param>
        /// <param name="objectIdMapper">Маппер идентификаторов объектов</param>
        public FormulaCatalog(WrapperFormulas.IFormulaCatalog wrapperFormulaCatalog, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperFormulaCatalog, registry, subscriptionsManager, objectIdMapper)
        {
            // Stored first because the subscription and identifier read it through this property.
            WrapperFormulaCatalog = wrapperFormulaCatalog;

            // Getters read the source on every call, so this subscription is what carries its
            // changes to listeners of this object.
            MainPropertySubscriber.SubscribeTo(WrapperFormulaCatalog);
            // Succeeds while the enum member exists; if the parse fails, Identifier is left as the
            // base constructor set it.
            if (Enum.TryParse(nameof(ObjectType.FormulaCatalog), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperFormulaCatalog.ObjectId);
        }

        #endregion конструктор

        #region свойства

        /// <summary>
        /// Сервис регистрации записей журнала событий групп формул.
        /// </summary>
        private FormulaGroupLogger FormulaGroupLogger => Registry.EventLoggersSource.FormulaGroupLogger;

        /// <summary>
        /// Тип хранения оболочки.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperFormulaCatalog.StorageType.ToObjectStorageType();

        /// <summary>
        /// Доступно ли редактирование оболочки
        /// </summary>
        public override bool WrapperWriteAccess => WrapperFormulaCatalog.WriteAccess;

        #endregion свойства

        #region методы

        /// <summary>
        /// Метод создает группу формул.
        /// </summary>
        /// <param name="name">Название</param>
        /// <param name="id">Идентификатор</param>
        /// <param name="storageType">Области хранения оболочки</param>
        /// <returns>Группа формул</returns>
        public IFormulaGroup CreateFormulaGroup(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // Creation runs inside the group logger so the new group is journaled; with an id it
            // is created under that id. The storageType argument is not passed on here.
            var wrapperFormulaGroup = FormulaGroupLogger.LogCreating(() => (id.HasId() ? WrapperFormulaCatalog.CreateFormulaGroup(id.Value, name) : WrapperFormulaCatalog.CreateFormulaGroup(name)));
            // The new group is returned wrapped as an API object.
            return Registry.Factory.CreateFormulaGroup(wrapperFormulaGroup);
        }

        #endregion методы

        #region невиртуальные свойства

        /// <summary>
        /// Коллекция, содержащая все группы формул
        /// </summary>
        public IModelCollection<IFormulaGroup> FormulaGroups
            => (_formulaGroupsMember ?? (_formulaGroupsMember = Registry.Factory.CreateCollectionMember<WrapperFormulas.IFormulaGroup, IFormulaGroup>(WrapperFormulaCatalog.FormulaGroups, this, nameof(FormulaGroups))))
                .Collection;

        #endregion невиртуальные свойства

        #region реализация интерфейсов

        /// <summary>
        /// Оболочка каталога формул.
        /// </summary>
        public WrapperFormulas.IFormulaCatalog WrapperFormulaCatalog { get; }

        /// <summary>
        /// Реализация Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseCatalog.WrapperBaseCatalog.
        /// </summary>
        public WrapperCatalogization.IBaseCatalog WrapperBaseCatalog => WrapperFormulaCatalog;

        /// <summary>
        /// Реализация Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILocateableApiObject.WrapperLocateableApiObject.
        /// </summary>
        public WrapperBOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => (WrapperBOSimpleProvider.ILocateableApiObject)WrapperFormulaCatalog;

        /// <summary>
        /// Реализация Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName.WrapperAbleToHaveName.
        /// </summary>
        public WrapperPresentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFormulaCatalog;

        /// <summary>
        /// Реализация Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaGroupOwner.WrapperFormulaGroupOwner.
        /// </summary>
        public WrapperFormulas.IFormulaGroupOwner WrapperFormulaGroupOwner => WrapperFormulaCatalog;

        /// <summary>
        /// Реализация Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupOwner.WrapperBaseGroupOwner.
        /// </summary>
        public WrapperCatalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperFormulaCatalog;

        #endregion

        #region методы объекта

        /// <summary>
        /// Метод проверяет, жив ли объект
        /// </summary>
        /// <returns>Состояние объекта</returns>
        public override bool WrapperIsAlive() => WrapperFormulaCatalog?.IsAlive ?? default;

        /// <summary>
        /// Метод проставляет дочерним объектам функциональности
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, then the source catalog; a null catalog is skipped.
            base.WrapperSignAllDerived();
            WrapperFormulaCatalog?.SignAllDerived();
        }

        #endregion методы объекта
    }
}
