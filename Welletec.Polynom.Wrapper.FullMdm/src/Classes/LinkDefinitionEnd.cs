using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;
using System.Collections.Generic;
using System.Linq;

using GenerationOptions = Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions;
using GenerationOptionsAttribute = Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute;
using IFullMdmRegistry = Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry;
using ILink = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink;
using ILinkable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable;
using ILinkDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinition;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using ILinkScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkScope;
using ILinkInstance = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance;
using IObjectIdMapper = Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper;
using LinkDefinitionEndMultiplicity = Welletec.Polynom.Wrapper.Properties.LinkDefinitionEndMultiplicity;
using WrapperILinkDefinitionEnd = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
using LinkEndMultiplicity = Welletec.Polynom.Wrapper.FullMdm.Enums.LinkEndMultiplicity;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using WrapperILinkable = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable;
using WrapperILink = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILink;
using WrapperILinkInstance = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance;
using WrapperIElement = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement;
using WrapperILinkScope = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
using MetaMemberTypeAttribute = Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberTypeAttribute;
using StringResources = Welletec.Polynom.Wrapper.FullMdm.Resources.StringResources;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;
using SubscriptionInfo = Welletec.Polynom.Common.Subscriptions.SubscriptionInfo;
using SubscriptionPriority = Welletec.Polynom.Common.Subscriptions.SubscriptionPriority;
using IJoinPointsCount = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IJoinPointsCount;
using IComplexCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComplexCondition;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using ScopeTemporaryCacheInformation = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ScopeTemporaryCacheInformation;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// This class is marked for generation. It wraps one end of a link definition, logs changes to
    /// its name, code, multiplicity and description, and forwards link and scope operations to the
    /// wrapped model end.
    /// </summary>
    [GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    internal class LinkDefinitionEnd : ApiObject, ILinkDefinitionEnd
    {
        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="wrapperLinkDefinitionEnd">Обертка с API модели.</param>
        /// <param name="registry">Реестр, в котором создается оболочка.</param>
        /// <param name="subscriptionsManager">Менеджер подписок.</param>
        /// <param name="objectIdMapper">Помощник по сопоставлению внешних свойств полного API с идентификаторами объектов.</param>
        public LinkDefinitionEnd(
            WrapperILinkDefinitionEnd wrapperLinkDefinitionEnd,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperLinkDefinitionEnd = wrapperLinkDefinitionEnd;
            // The wrapped end is subscribed at Core priority as soon as it is assigned, before the
            // identifier is resolved.
            MainPropertySubscriber.SubscribeTo(
                WrapperLinkDefinitionEnd,
                new SubscriptionInfo(SubscriptionPriority.Core));
            // The ObjectType member is looked up by this class's name, so renaming the class
            // changes which member is found. If no ObjectType member has that name, TryParse
            // returns false and Identifier is never set here.
            if (Enum.TryParse(nameof(LinkDefinitionEnd), out ObjectType objectType))
            {
                // The identifier pairs the parsed object type with the wrapped object's ObjectId,
                // so it follows the wrapped object rather than this wrapper instance.
                Identifier = new ApiObjectIdentifier(objectType, WrapperLinkDefinitionEnd.ObjectId);
            }
        }

        #region "Внутренние свойства"

        /// <summary>
        /// Возвращает объект логгера объектов связей
        /// </summary>
        private Polynom.Wrapper.FullMdm.EventLog.LinkDefinitionLogger LinkDefinitionLogger
        {
            // The logger is fetched from the registry on every access and never cached in this
            // object.
            get { return Registry.EventLoggersSource.LinkDefinitionLogger; }
        }

        #endregion

        #region "API: Дополнительные свойства"

        /// <summary>
        /// Отображаемое имя шаблона связи.
        /// </summary>
        public string DisplayName
        {
            // The display name is the same value as Name, read straight from the wrapped end.
            get { return WrapperLinkDefinitionEnd.Name; }
        }

        #endregion

        #region "Переопределения виртуальных членов внутреннего класса"

        /// <summary>
        /// Свойство обертки, возвращающее вид хранимости выраженный перечислением типа <see cref="Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType"/>.
        /// </summary>
        public override ObjectStorageType WrapperStorageType
        {
            // The wrapped storage type is converted on every read. Nothing is cached.
            get { return EnumConverter.ToObjectStorageType(WrapperLinkDefinitionEnd.StorageType); }
        }

        /// <summary>
        /// Свойство обертки, определяющее имеет ли данный API объект доступ на запись.
        /// </summary>
        public override bool WrapperWriteAccess
        {
            get { return WrapperLinkDefinitionEnd.WriteAccess; }
        }
        #endregion

        #region "API: Интерфейс Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd"

        /// <summary>
        /// Внутренний API объект, непосредственно оборачиваемый данным объектом.
        /// </summary>
        public WrapperILinkDefinitionEnd WrapperLinkDefinitionEnd { get; }

        /// <summary>
        /// Имя связываемого свойства, определяемое по шаблону.
        /// </summary>
        public string Name
        {
            get => WrapperLinkDefinitionEnd.Name;
            set
            {
                // The comparison uses the current wrapped value, so setting an equal name neither
                // logs nor writes anything. The actual assignment happens only inside the logger
                // callback.
                if (Name != value)
                {
                    LinkDefinitionLogger.LogLinkDefEndPropertyEditing(
                        (linkDefinitionEnd, _, newValue) => linkDefinitionEnd.Name = newValue,
                        WrapperLinkDefinitionEnd.Definition,
                        WrapperLinkDefinitionEnd,
                        StringResources.Name,
                        Name,
                        value);
                }
            }
        }

        /// <summary>
        /// Кратность связи со связываемым элементом.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public LinkEndMultiplicity Multiplicity
        {
            get => EnumConverter.ToLinkEndMultiplicity(WrapperLinkDefinitionEnd.Multiplicity);
            set
            {
                // Old and new values are compared in the wrapped model's enum type after
                // conversion. The same converted values are what the logger records.
                LinkDefinitionEndMultiplicity propertyOldValue = WrapperLinkDefinitionEnd.Multiplicity;
                LinkDefinitionEndMultiplicity propertyValue
                    = EnumConverter.FromLinkEndMultiplicity(value);
                // Nothing is logged or written when the converted value equals the stored one.
                if (propertyOldValue != propertyValue)
                {
                    // The assignment lambda receives the converted wrapper value, not the API
                    // enum.
                    LinkDefinitionLogger.LogLinkDefEndPropertyEditing(
                        (linkDefinitionEnd, _, newValue) => linkDefinitionEnd.Multiplicity = newValue,
                        WrapperLinkDefinitionEnd.Definition,
                        WrapperLinkDefinitionEnd,
                        StringResources.Multiplicity,
                        propertyOldValue,
                        propertyValue);
                }
            }
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject.Code" />
        public string Code
        {
            get => WrapperLinkDefinitionEnd.Code;
            set
            {
                // Setting an unchanged code is skipped entirely. Otherwise the write happens only
                // through the logger callback.
                if (Code != value)
                {
                    LinkDefinitionLogger.LogLinkDefEndPropertyEditing(
                        (linkDefinitionEnd, _, newValue) => linkDefinitionEnd.Code = newValue,
                        WrapperLinkDefinitionEnd.Definition,
                        WrapperLinkDefinitionEnd,
                        StringResources.Code,
                        Code,
                        value);
                }
            }
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription.Description" />
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperLinkDefinitionEnd.Description;
            set
            {
                // Description is marked as RTF and is logged through the variant whose name says
                // it does not record values.
                if (Description != value)
                {
                    LinkDefinitionLogger.LogLinkDefEndPropertyEditingWithoutValues(
                        (linkDefinitionEnd, _, newValue) => linkDefinitionEnd.Description = newValue,
                        WrapperLinkDefinitionEnd.Definition,
                        WrapperLinkDefinitionEnd,
                        StringResources.Description,
                        Description,
                        value);
                }
            }
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.CreateLinkInstance" />
        public ILinkInstance CreateLink(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem)
        {
            WrapperILinkable otherEndElement = otherEndLinkableItem.WrapperLinkable;
            WrapperILinkable thisEndElement = thisEndLinkableItem.WrapperLinkable;
            // This delegate is only invoked inside the creation lambda below. The scope-check flag
            // is therefore read from the factory when the logger actually runs the creation, not
            // when CreateLink is entered.
            var checkLinkScopes = new Func<bool>(() => Registry.Factory.GetCheckLinkScopesFunc());
            // The model call runs inside the logger's callback, so creation and logging happen
            // together. The raw instance it returns is handed to the factory afterwards to get the
            // API-level link instance.
            WrapperILinkInstance linkInstance = LinkDefinitionLogger.LogOneToOneLinkInstanceCreating(
                () => WrapperLinkDefinitionEnd.CreateLinkInstance(
                    otherEndElement,
                    thisEndElement,
                    new ScopeTemporaryCacheInformation(),
                    checkLinkScopes()),
                WrapperLinkDefinitionEnd,
                otherEndElement,
                thisEndElement);
            return Registry.Factory.CreateLinkInstance(linkInstance);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.CreateLinkInstances" />
        public void CreateLink(ILinkable otherEndLinkableItem, IEnumerable<ILinkable> thisEndLinkableItems)
        {
            // The one-to-many path works with LinkedElement.WrapperElement of each item, unlike
            // the one-to-one path, which uses WrapperLinkable.
            WrapperIElement otherEndElement = otherEndLinkableItem.LinkedElement.WrapperElement;
            // The list is built once, so the same elements are passed to the model call and to the
            // logger, and a lazy source is enumerated only once.
            var thisEndElements = thisEndLinkableItems
                .Select(l => l.LinkedElement.WrapperElement)
                .ToList();
            LinkDefinitionLogger.LogOneToManyLinkInstanceCreating(
                () => WrapperLinkDefinitionEnd.CreateLinkInstances(
                    otherEndElement,
                    thisEndElements,
                    true),
                WrapperLinkDefinitionEnd,
                otherEndElement,
                thisEndElements);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.DeleteLinkInstance" />
        public void DeleteLink(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem)
        {
            WrapperILinkable otherEndElement = otherEndLinkableItem.WrapperLinkable;
            WrapperILinkable thisEndElement = thisEndLinkableItem.WrapperLinkable;
            LinkDefinitionLogger.LogOneToOneLinkInstanceRemoving(
                () => WrapperLinkDefinitionEnd.DeleteLinkInstance(otherEndElement, thisEndElement),
                WrapperLinkDefinitionEnd,
                otherEndElement,
                thisEndElement);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.DeleteLinkInstances" />
        public void DeleteLinks(ILinkable otherEndLinkableItem)
        {
            WrapperILinkable otherEndElement = otherEndLinkableItem.WrapperLinkable;
            // The items on this end are not supplied by the caller. They are taken from the other
            // end's LinkedItem, which matches the summary of DeleteLinkInstances: all objects
            // directly linked to the given one.
            var thisEndElements = WrapperLinkDefinitionEnd.OtherEnd.LinkedItem;
            // Unlike the one-to-one removal, only the other-end element is passed to the logger.
            // The removed set is not logged here.
            LinkDefinitionLogger.LogOneToManyLinkInstanceRemoving(
                () => WrapperLinkDefinitionEnd.DeleteLinkInstances(otherEndElement, thisEndElements),
                WrapperLinkDefinitionEnd,
                otherEndElement);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.GetLink"/>
        public ILink GetLink(ILinkable linkableItem)
        {
            // A null linkableItem yields a null wrapper link, and that null is still passed to the
            // factory.
            WrapperILink wrapperIlink = linkableItem?.WrapperLinkable.GetRoleLinkDefEnd(WrapperLinkDefinitionEnd);
            return Registry.Factory.CreateLink(wrapperIlink);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.AddScope"/>
        public bool AddScope(ILinkScope linkScope)
        {
            // A null linkScope is forwarded as a null scope both to AddScope and to the logger.
            // The result of AddScope is returned through the logger.
            WrapperILinkScope scope = linkScope?.WrapperLinkScope;
            return LinkDefinitionLogger.LogAddingLinkScope(
                () => WrapperLinkDefinitionEnd.AddScope(scope),
                WrapperLinkDefinitionEnd,
                scope);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.RemoveScope"/>
        public bool RemoveScope(ILinkScope linkScope)
        {
            // A null linkScope is forwarded as null, in the same way as in AddScope.
            WrapperILinkScope scope = linkScope?.WrapperLinkScope;
            return LinkDefinitionLogger.LogRemovingLinkScope(
                () => WrapperLinkDefinitionEnd.RemoveScope(scope),
                WrapperLinkDefinitionEnd,
                scope);
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.CanCreateLinkInstance"/>
        public bool CanCreateLinkInstance(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem)
        {
            // The scope-check flag is read from the factory on each call. A new scope cache is
            // also built for each call, as in CreateLink.
            var checkLinkScopes = new Func<bool>(() => Registry.Factory.GetCheckLinkScopesFunc());
            return WrapperLinkDefinitionEnd.CanCreateLinkInstance(
                otherEndLinkableItem?.WrapperLinkable,
                thisEndLinkableItem?.WrapperLinkable,
                new ScopeTemporaryCacheInformation(),
                checkLinkScopes());
        }

        /// <inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd.CanCreateLinkInstances"/>
        public bool CanCreateLinkInstances(ILinkable otherEndLinkableItem, IEnumerable<ILinkable> thisEndLinkableItems)
        {
            var checkLinkScopes = new Func<bool>(() => Registry.Factory.GetCheckLinkScopesFunc());
            // Null arguments are tolerated here. A null other-end item becomes a null element.
            WrapperIElement otherEndElement = otherEndLinkableItem?.LinkedElement.WrapperElement;
            // A null collection of this-end items becomes an empty list, so the model check always
            // gets a non-null list.
            var thisEndElements = (thisEndLinkableItems
                ?.Select(l => l.LinkedElement.WrapperElement)
                .ToList()) ?? new List<WrapperIElement>();
            return WrapperLinkDefinitionEnd.CanCreateLinkInstances(
                otherEndElement,
                thisEndElements,
                checkLinkScopes());
        }

        #endregion

        #region "API: Добавленный Интерфейс ILinkDefinitionEnd"

        /// <summary>
        /// Создать экземпляр связи для пары связываемых элементов.
        /// </summary>
        /// <param name="otherEndLinkableItem">Связываемый элемент другого конца определения связи.</param>
        /// <param name="thisEndLinkableItem">Связываемый элемент этого конца определения связи.</param>
        /// <returns>Созданный экземпляр связи.</returns>
        public ILinkInstance CreateLinkInstance(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem)
        {
            // This only forwards to CreateLink, so logging and scope checking are identical for
            // both names.
            return CreateLink(otherEndLinkableItem, thisEndLinkableItem);
        }

        /// <summary>
        /// Создать экземпляры связей для разных связываемых элементов.
        /// </summary>
        /// <param name="otherEndLinkableItem">Связываемый элемент другого конца определения связи.</param>
        /// <param name="thisEndLinkableItems">Связываемые элементы этого конца определения связи.</param>
        public void CreateLinkInstances(ILinkable otherEndLinkableItem, IEnumerable<ILinkable> thisEndLinkableItems)
        {
            // This forwards to the one-to-many CreateLink, including its fixed true flag.
            CreateLink(otherEndLinkableItem, thisEndLinkableItems);
        }

        /// <summary>
        /// Удалить экземпляр связи для пары связываемых элементов.
        /// </summary>
        /// <param name="otherEndLinkableItem">Связываемый элемент другого конца определения связи.</param>
        /// <param name="thisEndLinkableItem">Связываемый элемент этого конца определения связи.</param>
        public void DeleteLinkInstance(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem)
        {
            // This forwards to DeleteLink, so removal is logged the same way.
            DeleteLink(otherEndLinkableItem, thisEndLinkableItem);
        }

        /// <summary>
        /// Удалить экземпляры связей для разных связываемых элементов. При этом "Связываемый элемент другого конца определения связи"
        /// — это указанный параметром объект в связи, а "Связываемые элементы этого конца определения связи" — это
        /// все непосредственно связанные с ним в связи объекты.
        /// </summary>
        /// <param name="otherEndLinkableItem">Связываемый элемент другого конца определения связи.</param>
        public void DeleteLinkInstances(ILinkable otherEndLinkableItem)
        {
            // This forwards to DeleteLinks. The other end's linked items decide what gets removed.
            DeleteLinks(otherEndLinkableItem);
        }

        #endregion

        #region "API: Интерфейс Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd"

        /// <summary>
        /// Полное имя стороны связи.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public string FullName
        {
            get { return WrapperLinkDefinitionEnd.FullName; }
        }

        /// <summary>
        /// Краткое имя стороны связи.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public string ShortName
        {
            get { return WrapperLinkDefinitionEnd.ShortName; }
        }

        /// <summary>
        /// Признак множественного связывания. True для объектов кратностей ManyToOne и ManyToMany.
        /// </summary>
        public bool IsMultiple
        {
            get { return WrapperLinkDefinitionEnd.IsMultiple; }
        }

        /// <summary>
        /// Определение связи.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefinition Definition
        {
            // The factory result is cast with "as", so a result of another type gives null rather
            // than an exception.
            get { return Registry.Factory.Create(WrapperLinkDefinitionEnd.Definition) as ILinkDefinition; }
        }

        private ICollectionWrappingMember<ILinkScope> _scopesMember;

        /// <summary>
        /// Набор областей действия определения связи со связываемой сущностью.
        /// </summary>
        public IModelCollection<ILinkScope> Scopes
        {
            get
            {
                // The collection member is created on the first read and reused afterwards. It
                // wraps the model's Scopes under the member name "Scopes".
                return (_scopesMember
                    ?? (_scopesMember = Registry.Factory.CreateCollectionMember
                        <WrapperILinkScope, ILinkScope>(WrapperLinkDefinitionEnd.Scopes, this, nameof(Scopes))))
                    .Collection;
            }
        }

        /// <summary>
        /// Описывает смежную сторону (связываемую сущность), к которой относится роль, т.е. уточняет название связывемой роли.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefinitionEnd OtherEnd
        {
            // The other end is rebuilt through the factory on every read, and null is returned if
            // the result is not an ILinkDefinitionEnd.
            get { return Registry.Factory.Create(WrapperLinkDefinitionEnd.OtherEnd) as ILinkDefinitionEnd; }
        }

        private ICollectionWrappingMember<ILink> _linksMember;

        /// <summary>
        /// Экземпляры связей, в которых участвует данная роль.
        /// </summary>
        public IModelCollection<ILink> Links
        {
            get
            {
                // Like Scopes, this member is created once on first read. It wraps the model's
                // Links collection under the name "Links".
                return (_linksMember
                    ?? (_linksMember = Registry.Factory.CreateCollectionMember
                        <WrapperILink, ILink>(WrapperLinkDefinitionEnd.Links, this, nameof(Links))))
                    .Collection;
            }
        }

        /// <summary>
        /// Включает агрегацию этой связи в родительскую сущность.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool Aggregate
        {
            get => WrapperLinkDefinitionEnd.Aggregate;
            // This write bypasses the link-definition logger, unlike Name, Code, Multiplicity and
            // Description.
            set => WrapperLinkDefinitionEnd.Aggregate = value;
        }

        /// <summary>
        /// Смысловая интерпретация данной стороны связи в контексте другой стороны связи, которой эта сторона связана.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string RefersAs
        {
            get => WrapperLinkDefinitionEnd.RefersAs;
            // This write also goes straight to the wrapped object without logging.
            set => WrapperLinkDefinitionEnd.RefersAs = value;
        }

        /// <summary>
        /// Количество точек связывания.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public IJoinPointsCount JoinPointsCount
        {
            // The same "as" cast applies here, so a factory result of another type yields null.
            get { return Registry.Factory.Create(WrapperLinkDefinitionEnd.JoinPointsCount) as IJoinPointsCount; }
        }

        #endregion

        /// <summary>
        /// Gets the absolute code of this api object. It is a concatenation of codes of all parent
        /// api objects with this one's code.
        /// </summary>
        public string AbsoluteCode
        {
            get { return WrapperLinkDefinitionEnd.AbsoluteCode; }
        }

        /// <summary>
        /// Условие, по которому выполняется выборка объектов, связанных с текущим объектом.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IComplexCondition ComplexConditionForScopesRestriction
        {
            get
            {
                // The condition is wrapped anew on each read. A non-matching factory result yields
                // null.
                return Registry.Factory.Create(WrapperLinkDefinitionEnd.ComplexConditionForScopesRestriction)
                    as IComplexCondition;
            }
        }

        /// <summary>
        /// Возвращает итоговую область действия.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IPropertyOwnerScope FinalScope
        {
            // The final scope is wrapped anew on each read. A non-matching factory result yields
            // null.
            get { return Registry.Factory.Create(WrapperLinkDefinitionEnd.FinalScope) as IPropertyOwnerScope; }
        }

        /// <summary>
        /// Gets id of this object.
        /// </summary>
        public Guid Id
        {
            get { return WrapperLinkDefinitionEnd.Id; }
        }

        /// <summary>
        /// Техобертка над API-объектом, реализующая интерфейс
        /// <see cref="Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject">ICodeableApiObject</see>.
        /// </summary>
        public Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject
            => WrapperLinkDefinitionEnd;

        /// <summary>
        /// Техобертка над API-объектом, реализующая интерфейс
        /// <see cref="Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject">IAbsoluteCodeableApiObject</see>.
        /// </summary>
        public Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject
            WrapperAbsoluteCodeableApiObject
            => WrapperLinkDefinitionEnd;

        /// <summary>
        /// Техобертка над API-объектом, реализующая интерфейс
        /// <see cref="Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName">IAbleToHaveChangeableName</see>.
        /// </summary>
        public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName
            WrapperAbleToHaveChangeableName
            => WrapperLinkDefinitionEnd;

        /// <summary>
        /// Техобертка над API-объектом, реализующая интерфейс
        /// <see cref="Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName">IAbleToHaveName</see>.
        /// </summary>
        public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName
            => WrapperLinkDefinitionEnd;

        /// <summary>
        /// Техобертка над API-объектом, реализующая интерфейс
        /// <see cref="Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription">IAbleToHaveDescription</see>.
        /// </summary>
        public Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription
            => WrapperLinkDefinitionEnd;

        /// <summary>
        /// Проверяет, относится ли объект определения связи к заданной области действия.
        /// </summary>
        /// <param name="concept">Область действия для проверки.</param>
        /// <returns>true - если объект определения связи относится к заданной области действия.</returns>
        public bool Contains(IConcept concept)
        {
            // A null concept is passed to the model as a null wrapper concept.
            return WrapperLinkDefinitionEnd.Contains(concept?.WrapperConcept);
        }

        /// <summary>
        /// Проверяет возможность добавления области действия ограничения связи в объект-контейнер.
        /// </summary>
        /// <param name="linkScope">Область действия ограничения связи для добавления.</param>
        /// <returns>true - если операция возможна; false - в противном случае.</returns>
        public bool CanAddScope(ILinkScope linkScope)
        {
            // A null scope is passed through as null. Only the model decides the result.
            return WrapperLinkDefinitionEnd.CanAddScope(linkScope?.WrapperLinkScope);
        }

        /// <summary>
        /// Проверяет возможность удаления области действия ограничения связи из объекта-контейнера.
        /// </summary>
        /// <param name="linkScope">Область действия ограничения связи для удаления.</param>
        /// <returns>true - если операция возможна; false - в противном случае.</returns>
        public bool CanRemoveScope(ILinkScope linkScope)
        {
            // A null scope is passed through as null, as in CanAddScope.
            return WrapperLinkDefinitionEnd.CanRemoveScope(linkScope?.WrapperLinkScope);
        }

        /// <summary>
        /// Gets the wrapped object's state of being alive.
        /// </summary>
        /// <returns>True if the wrapped object is alive, false otherwise.</returns>
        public override bool WrapperIsAlive()
        {
            // A wrapped object that does not implement IAbleToDie, or a null one, is reported as
            // not alive.
            return (WrapperLinkDefinitionEnd as Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToDie)?.IsAlive
                ?? false;
        }

        /// <summary>
        /// Вызывает SignAllDerived базового класса и оборачиваемого объекта.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, then the wrapped object. The wrapped object is
            // skipped when it is null.
            base.WrapperSignAllDerived();
            WrapperLinkDefinitionEnd?.SignAllDerived();
        }
    }
}
