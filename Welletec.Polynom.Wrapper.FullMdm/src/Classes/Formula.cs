using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System;
using System.Runtime.CompilerServices;
using WrapperCatalogization = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using WrapperCodification = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using WrapperPresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using WrapperFormulas = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using WrapperOwnerProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс оболочки Формулы. 
    /// При обращении к свойствам класса идет взаимодействие с соответствующим несериализованным неизменяемым экземпляром доменного объекта полномочий Formula.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Formula : ApiObject, IFormula
    {
        #region поля

        /// <summary>
        /// Коллекция дочерних объектов, входящих в коллекцию AllAppointers
        /// </summary>
        private ICollectionWrappingMember<IFormulaAppointer> _allAppointersMember;

        /// <summary>
        /// Экземпляр класса, инкапсулирующего коллекцию Parameters
        /// </summary>
        private ICollectionWrappingMember<IFormulaParameter> _parametersMember;

        #endregion поля

        #region конструктор

        /// <summary>
        /// Инициализирует класс обертки Формулы. Реализация на основе класса обертки Формулы.
        /// </summary>
        /// <param name="wrapperFormula">Оболочка-источник Формулы.</param>
        /// <param name="registry">Фабрика-реестр объектов.</param>
        /// <param name="subscriptionsManager">Менеджер управления подпиской</param>
        /// <param name="objectIdMapper">Маппер идентификаторов объектов</param>
        public Formula(WrapperFormulas.IFormula wrapperFormula, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription, the identifier and every member below read
            // the source through WrapperFormula.
            WrapperFormula = wrapperFormula;

            // Every getter reads the source wrapper on each call, so this subscription is what
            // carries its changes to listeners of this object.
            MainPropertySubscriber.SubscribeTo(WrapperFormula);
            // Parsing the enum member's own name succeeds while that member exists; on failure
            // Identifier keeps the value the base constructor left.
            if (Enum.TryParse(nameof(ObjectType.Formula), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperFormula.ObjectId);
        }
        #endregion конструктор

        #region свойства

        /// <summary>
        /// Сервис регистрации записей журнала событий формул.
        /// </summary>
        private FormulaLogger FormulaLogger => Registry.EventLoggersSource.FormulaLogger;

        /// <summary>
        /// Тип хранения оболочки.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperFormula.StorageType.ToObjectStorageType();

        /// <summary>
        /// Доступно ли редактирование оболочки
        /// </summary>
        public override bool WrapperWriteAccess => WrapperFormula.WriteAccess;

        /// <summary>
        /// Имя
        /// </summary>
        public string Name
        {
            get
            {
                return WrapperFormula.Name;
            }
            set
            {
                // The current value is read before any change so the journal entry can record both
                // old and new values.
                var logString = Name;
                var propertyValue = value;
                // Assigning an equal value does nothing, so no journal entry is written; the
                // assignment itself runs inside the logger's delegate.
                if (logString != propertyValue)
                    FormulaLogger.LogPropertyEditing<string>((formula, newValue) => formula.Name = newValue, WrapperFormula, StringResources.Name, logString, propertyValue);
            }
        }

        /// <summary>
        /// Код
        /// </summary>
        public string Code
        {
            get
            {
                return WrapperFormula.Code;
            }
            set
            {
                // The old code is captured before the edit so the logger can record the old and
                // new values together.
                var logString = Code;
                var propertyValue = value;
                // Equal values skip both the edit and the journal entry; string comparison here is
                // ordinal and case-sensitive.
                if (logString != propertyValue)
                    FormulaLogger.LogPropertyEditing<string>((formula, newValue) => formula.Code = newValue, WrapperFormula, StringResources.Code, logString, propertyValue);
            }
        }

        /// <summary>
        /// Свойство "Описание"
        /// </summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get
            {
                return WrapperFormula.Description;
            }
            set
            {
                var currentValue = Description;
                var newValue = value;
                // An unchanged description is skipped, so the journal gets no empty edit entries.
                if (currentValue != newValue)
                    FormulaLogger.LogPropertyEditingWithoutValues((formula, newValue) => formula.Description = newValue, WrapperFormula, StringResources.Description, newValue);
            }
        }

        #endregion свойства

        #region методы

        /// <summary>
        /// Создает параметр формулы с заданным именем, текстом и уникальным идентификатором.
        /// Если был указан существующий идентификатор, то происходит наследование.
        /// </summary>
        /// <param name="name">Имя параметра</param>
        /// <param name="body">Текст параметра</param>
        /// <param name="id">Идентификатор для параметра</param>
        /// <param name="storageType">Области хранения оболочки</param>
        /// <returns>Параметр формулы</returns>
        public IFormulaParameter CreateParameter(string name, string body, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // The API storage type is converted to the core enum before the registry call; the
            // default is Persistent.
            CoreObjectStorageType wrapperStorageType = storageType.FromObjectStorageType();
            // With an id, the parameter is created under that id, which the summary calls
            // inheritance; without one, the registry picks the id.
            var wrapperParameter = id.HasId() ? Registry.PropertiesModelRegistry.FormulasPackageRegistry.CreateFormulaParameter(id.Value, wrapperStorageType, WrapperFormula, name)
                                              : Registry.PropertiesModelRegistry.FormulasPackageRegistry.CreateFormulaParameter(wrapperStorageType, WrapperFormula, name);
            // The body is set after creation because the registry call takes only the name; this
            // step is not written to the journal.
            wrapperParameter.Body = body;
            // The new wrapper parameter is returned wrapped in its API object, not as the raw
            // wrapper.
            return Registry.Factory.CreateFormulaParameter(wrapperParameter);
        }

        /// <summary>
        /// Создает и запускает асинхронную операцию вычисления данной формулы.
        /// </summary>
        /// <returns>Созданная асинхронная операция.</returns>
        public IAsyncOperation EvaluateAsync()
        {
            return Registry.AsyncOperationRegistry.CreateEvaluateFormulaAsyncOperation(this);
        }

        /// <summary>
        /// Вычисляет текущую Формулу для переданного свойства.
        /// </summary>
        /// <param name="property">Свойство</param>
        /// <returns>Данные о значении свойства</returns>
        public IPropertyValueData Evaluate(IProperty property)
        {
            // The cast assumes the property's source wrapper is a contract property; any other
            // kind throws InvalidCastException.
            IPropertyValueCommon evaluatedValue = WrapperFormula.Evaluate((WrapperOwnerProperties.IContractProperty)property.WrapperProperty);
            // A null from the source means no value was computed for this property, and the caller
            // receives null as well.
            if (evaluatedValue == null)
                return null;

#pragma warning disable 0618
            // A non-null result is assumed to be a PropertyValueProxy, a type marked obsolete, so
            // the warning is suppressed only around this cast.
            var wrapperPropertyValueProxy = (PropertyValueProxy)evaluatedValue;
#pragma warning restore 0618 //(Obsolete)
            // The data is built from the proxy's hash and signature taken at this moment.
            return Registry.Factory.CreatePropertyValueData(wrapperPropertyValueProxy, true, wrapperPropertyValueProxy.Hash, wrapperPropertyValueProxy.GetSignature());
        }

        /// <summary>
        /// Переместить в другую группу объектов.
        /// Если объект уже находится в этой группе объектов, то метод не работает.
        /// </summary>
        /// <param name="destinationGroup">Конечная группа объектов, куда необходимо переместить объект.</param>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void MoveTo(IFormulaGroup destinationGroup)
        {
            // The current group is read first so a move into the same group can be skipped without
            // touching the journal.
            IFormulaGroup sourceGroup = OwnerGroup;
            IFormulaGroup moveDestGroup = destinationGroup;
            // Equals is static object.Equals, so two null groups count as equal and nothing is
            // moved.
            if (!Equals(sourceGroup, moveDestGroup))
            {
                // A null source or destination group throws NullReferenceException here, before
                // the move, even though the delegate below accepts null.
                string sourceName = ((IAbleToHaveChangeableName)sourceGroup).Name;
                string destGroupName = ((IAbleToHaveChangeableName)moveDestGroup).Name;
                // The move runs inside the logger's delegate so it and its journal entry, with
                // both group names, are recorded together.
                FormulaLogger.LogMoving(formula => formula.MoveTo(moveDestGroup?.WrapperFormulaGroup), WrapperFormula, sourceName, destGroupName);
            }
        }

        /// <summary>
        /// Удаляет данную Формулу.
        /// </summary>
        public void Delete()
        {
            // Deletion goes through the logger so the journal records it together with the call.
            FormulaLogger.LogDeleting(() => WrapperFormula.Delete(), WrapperFormula);
        }

        #endregion методы

        #region невиртуальные свойства

        /// <summary>
        /// Возвращает или задает тело экземпляра.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string Body
        {
            get { return WrapperFormula.Body; }
            // Unlike Name, Code and Description, a body change goes straight to the source and is
            // not written to the journal.
            set { WrapperFormula.Body = value; }
        }

        /// <summary>
        /// Возвращает или задает базовую группу.
        /// </summary>
        public IBaseGroup OwnerBaseGroup
        {
            get { return Registry.Factory.Create(WrapperFormula.OwnerBaseGroup) as IBaseGroup; }
            // Assigning null clears the base group on the source.
            set { WrapperFormula.OwnerBaseGroup = value?.WrapperBaseGroup; }
        }

        /// <summary>
        /// Возвращает коллекцию параметров формулы
        /// </summary>
        public IModelCollection<IFormulaParameter> Parameters
            => (_parametersMember ?? (_parametersMember = Registry.Factory.CreateCollectionMember<WrapperFormulas.IFormulaParameter, IFormulaParameter>(WrapperFormula.Parameters, this, nameof(Parameters))))
                .Collection;

        /// <summary>
        /// Возвращает коллекцию связанных с данной формулой назначателей
        /// </summary>
        public IModelCollection<IFormulaAppointer> AllAppointers
            => (_allAppointersMember ?? (_allAppointersMember = Registry.Factory.CreateCollectionMember<WrapperFormulas.IFormulaAppointer, IFormulaAppointer>(WrapperFormula.AllAppointers, this, nameof(AllAppointers))))
                .Collection;

        /// <summary>
        /// Группа формул, владеющая объектом.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFormulaGroup OwnerGroup
        {
            get { return Registry.Factory.Create(WrapperFormula.OwnerGroup) as IFormulaGroup; }
            // A direct owner change is not journaled; MoveTo is the journaled way to change the
            // group.
            set { WrapperFormula.OwnerGroup = value?.WrapperFormulaGroup; }
        }

        #endregion невиртуальные свойства

        #region реализация интерфейсов

        /// <summary>
        /// Реализация Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId.Id.
        /// </summary>
        public Guid Id => WrapperFormula.Id;

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public WrapperFormulas.IFormula WrapperFormula { get; }

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => WrapperFormula;

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public WrapperCodification.ICodeableApiObject WrapperCodeableApiObject => WrapperFormula;

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public WrapperCatalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperFormula;

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public WrapperPresentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperFormula;

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public WrapperPresentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFormula;

        /// <summary>
        /// Оболочка-источник.
        /// </summary>
        public WrapperPresentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperFormula;

        #endregion

        #region методы объекта

        /// <summary>
        /// ММ. Может ли объект переместиться в другую группу объектов.
        /// </summary>
        /// <param name="destinationGroup">Конечная группа объектов, куда необходимо переместить объект.</param>
        public bool CanMoveTo(IFormulaGroup destinationGroup) => WrapperFormula.CanMoveTo(destinationGroup?.WrapperFormulaGroup);

        /// <summary>
        /// Копирует данный объект в указанную группу объектов с указанным именем.
        /// </summary>
        /// <param name="formulaGroup">Группа объектов</param>
        /// <param name="nameOfCopy">Новое имя для объекта-копии</param>
        /// <returns>Новый объект - копия</returns>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public IFormula CopyTo(IFormulaGroup formulaGroup, string nameOfCopy)
        {
            // The copy is made by the source wrapper; a null group is passed on as null.
            WrapperFormulas.IFormula resultWrapperFormulaObject = WrapperFormula.CopyTo(formulaGroup?.WrapperFormulaGroup, nameOfCopy);
            return Registry.Factory.Create(resultWrapperFormulaObject) as IFormula;
        }

        /// <summary>
        /// Метод проверяет, жив ли объект
        /// </summary>
        /// <returns>Состояние объекта</returns>
        public override bool WrapperIsAlive() => WrapperFormula?.IsAlive ?? default;

        /// <summary>
        /// Метод проставляет дочерним объектам функциональности
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, then the source wrapper; a null wrapper is skipped.
            base.WrapperSignAllDerived();
            WrapperFormula?.SignAllDerived();
        }

        #endregion методы объекта
    }
}
