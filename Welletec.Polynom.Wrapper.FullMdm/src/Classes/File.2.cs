namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Assemblers;
    using Common;
    using Common.Extensions;
    using Common.Extensions.Enums;
    using Common.Extensions.Model;
    using Common.Extensions.Model.MetaInformation.Common;
    using Common.Extensions.Model.Presentation;
    using Common.Subscriptions;
    using Documents;
    using Enums;
    using EventLog;
    using Exceptions.LogicExceptions;
    using Extensions.Model;
    using Extensions.Model.Contracts;
    using Extensions.Model.Documents;
    using Extensions.Model.Measurements;
    using Extensions.Model.MetaInformation.Common;
    using Extensions.Model.Ownership;
    using Extensions.Model.Ownership.OwnerProperties;
    using Extensions.Model.Scopes;
    using Helpers;
    using Interfaces;
    using Resources;
    using Attributes;
    using Registries;
    using EnumConverter = Helpers.EnumConverter;

    /// <summary>
    /// Файл.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class File : ApiObject, IFile
    {
        /// <summary>
        /// Все контракты, которым удовлетворяет файл.
        /// </summary>
        private ICollectionWrappingMember<IContract> _allContractsMember;

        /// <summary>
        /// Термины, назначенные файлу.
        /// </summary>
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;

        /// <summary>
        /// Унаследованные термины.
        /// </summary>
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;

        /// <summary>
        /// Реализации контрактов.
        /// </summary>
        private ICollectionWrappingMember<IContract> _realizedContractsMember;

        /// <summary>
        /// Области, где свойства, заданные владельцем, могут иметь значения.
        /// </summary>
        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;
        
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="File"/>.
        /// </summary>
        /// <param name="wrapperFile">Обертка над файлом.</param>
        /// <param name="registry">Реестр персистентных оберток.</param>
        /// <param name="subscriptionsManager">Менеджер подписок.</param>
        /// <param name="objectIdMapper"> Маппер внутренних и внешних идентификаторов. </param>
        public File(
            Properties.Extensions.Model.Documents.IFile wrapperFile,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Every other member reads and writes through this wrapper, so it is assigned before
            // the subscription and identifier steps that use it.
            WrapperFile = wrapperFile;
            // Subscribes with the highest priority so that changes on the wrapped file reach this
            // object before lower-priority subscribers react to them.
            MainPropertySubscriber.SubscribeTo(WrapperFile, new SubscriptionInfo(SubscriptionPriority.Highest));
            // The enum name is taken from the class name, so renaming the class without a matching
            // ObjectType member makes TryParse fail. Identifier is then left unset, and no
            // exception is thrown.
            if (Enum.TryParse($"{nameof(File)}", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperFile.ObjectId);
            }
        }

        /// <summary>
        /// Gets the wrapper of the file.
        /// </summary>
        public Properties.Extensions.Model.Documents.IFile WrapperFile { get; }

        /// <summary>
        /// Gets the tile image.
        /// </summary>
        public IImagePropertyValue TileImage
        {
            get
            {
                var prop = WrapperFile.TileImage;
                // A file without a tile image passes null to the factory. The "as" cast then
                // yields null rather than throwing, whether the factory returns null or an object
                // of another type.
                return Registry.Factory.Create(prop?.Value) as IImagePropertyValue;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <exception cref="EntityIsNotAliveException">INPLACE.</exception>
        public string Name
        {
            get
            {
                return WrapperFile.Name;
            }

            set
            {
                // The current value is read through the public getter, so the comparison and the
                // log entry use what the wrapper holds at this moment.
                var oldValue = Name;
                var newValue = value;
                // Assigning the same name is a no-op, so no edit is written to the event log and
                // the wrapper is not touched.
                if (oldValue != newValue)
                {
                    // The assignment runs inside the logger, so the change and its event log entry
                    // are made together. Writing to WrapperFile directly would skip the log.
                    FileLogger.LogPropertyEditing(
                        (file, _, newValue) =>
                        {
                            file.Name = newValue;
                        },
                        WrapperFile,
                        StringResources.Name,
                        oldValue,
                        newValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get
            {
                return WrapperFile.Description;
            }

            set
            {
                // Description is marked as RTF, so old and new values are compared as whole
                // strings. A change that only differs in formatting still counts as an edit.
                var oldValue = Description;
                var newDescription = value;
                if (oldValue != newDescription)
                {
                    // This variant logs that the description changed without storing its old and
                    // new text, because RTF content can be long.
                    FileLogger.LogPropertyEditingWithoutValues(
                        (file, _, _) =>
                        {
                            // The lambda ignores its third argument and captures newDescription.
                            // Both hold the same value here.
                            file.Description = newDescription;
                        },
                        WrapperFile,
                        StringResources.Description,
                        oldValue,
                        newDescription);
                }
            }
        }

        /// <summary>
        /// Gets or sets the creation date of the file.
        /// </summary>
        /// <exception cref="EntityIsNotAliveException">INPLACE.</exception>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime CreationDate
        {
            get
            {
                return WrapperFile.CreationDate;
            }

            set
            {
                // DateTime equality compares ticks only and ignores Kind, so the same instant held
                // as Local in one value and Utc in the other counts as different. Equal ticks with
                // a different Kind count as the same and are not written.
                var oldValue = CreationDate;
                var newValue = value;
                if (oldValue != newValue)
                {
                    FileLogger.LogPropertyEditing(
                        (file, _, newValue) =>
                        {
                            file.CreationDate = newValue;
                        },
                        WrapperFile,
                        StringResources.CreationDate,
                        oldValue,
                        newValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the last modification date of the file.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime ModificationDate
        {
            get
            {
                return WrapperFile.ModificationDate;
            }

            set
            {
                // The same rule applies as for CreationDate: an unchanged tick value produces no
                // log entry.
                var oldValue = ModificationDate;
                var newValue = value;
                if (oldValue != newValue)
                {
                    FileLogger.LogPropertyEditing(
                        (file, _, newValue) =>
                        {
                            file.ModificationDate = newValue;
                        },
                        WrapperFile,
                        StringResources.LastModifiedDate,
                        oldValue,
                        newValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the body of the file.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public byte[] Body
        {
            get
            {
                return WrapperFile.Body;
            }

            set
            {
                // Unlike the other setters, there is no equality check here. Every assignment is
                // logged and written, even with the same array. Array != would only compare
                // references anyway.
                byte[] oldValue = Body;
                byte[] newValue = value;
                // The body is logged without values, so byte content never reaches the event log.
                FileLogger.LogPropertyEditingWithoutValues(
                    (file, oldValue, newValue) =>
                    {
                        file.Body = newValue;
                    },
                    WrapperFile,
                    StringResources.FileBody,
                    oldValue,
                    newValue);
            }
        }

        /// <summary>
        /// Gets file storage type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperFile.StorageType);

        /// <summary>
        /// Gets file write access.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperFile.WriteAccess;

        /// <summary>
        /// Gets properties owner event logger.
        /// </summary>
        private FileLogger FileLogger => Registry.EventLoggersSource.FileLogger;

        /// <summary>
        /// Получить защиту назначенных свойств.
        /// </summary>
        /// <returns>Используемый защитный режим назначенных в группе свойств.</returns>
        public Protection GetProtection()
        {
            // The wrapper's protection value is cast straight to Protection. This relies on both
            // enums having the same underlying numbers. A value without a matching member is kept
            // as an unnamed number and does not throw.
            var protection = WrapperFile.GetProtection();
            return (Protection)protection;
        }

        /// <summary>
        /// Возвращает свойства владельца.
        /// </summary>
        /// <param name="contextGroup">Группа-контекст выборки свойств.</param>
        /// <param name="options">Параметры выборки свойств.</param>
        /// <returns>Требуемые коллекция свойств.</returns>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // contextGroup is ignored. The result is the same as GetProperties(options) for any
            // group, including null.
            return GetProperties(options);
        }

        /// <summary>
        /// Назначить свойство на владельца.
        /// </summary>
        /// <param name="propertyDefinition">Назначаемое свойство.</param>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // A default value proxy is built from the definition itself, so the new property
            // starts from the definition's default rather than from caller data.
            var wrapperPropertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // The cast requires the concrete PropertyDefinition class. Any other
            // IPropertyDefinition implementation throws InvalidCastException. If there is no
            // default unit, null is passed on.
            var wrapperMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperFile, propertyDefinition.WrapperPropertyDefinition, wrapperPropertyValueProxy, wrapperMeasureUnit, out _);
        }

        /// <summary>
        /// Назначить свойства на владельца.
        /// </summary>
        /// <param name="propertyDefinitions">Перечень назначаемых свойств.</param>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Properties are assigned one by one with no rollback. If one fails, the earlier ones
            // stay assigned. An empty sequence does nothing.
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        /// <summary>
        /// Удалить значение свойства, назначенное на владельца.
        /// </summary>
        /// <param name="propertyDefinition">Определение свойства, значение которого подлежит удалению.</param>
        /// <returns>Значение <c>true</c>, если значение свойства было успешно удалено.<br/>
        /// Значение <c>false</c>, если контрольные проверки не пройдены, или у свойства нет назначенного значения, принадлежащего указанному владельцу.</returns>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The same cast to PropertyDefinition applies as in CreateOwnProperty.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperFile);
        }

        /// <summary>
        /// Назначить значение свойства на владельца в контракте.
        /// </summary>
        /// <param name="definition">Определение свойства.</param>
        /// <param name="contract">Контракт. По умолчанию <c>null</c>.</param>
        /// <param name="data">Данные значения свойства.</param>
        /// <exception cref="DocumentIsNotCheckedOutException">INPLACE.</exception>
        /// <exception cref="PropertyDefinitionIsNotVisibleException">INPLACE.</exception>
        /// <exception cref="PropertyValueConflictException">INPLACE.</exception>
        /// <exception cref="PropertyValueProxyNotBelongToPropertyDefinitionException">INPLACE.</exception>
        /// <exception cref="ExternalEntityBelongsToAnotherStorageException">INPLACE</exception>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // Assignment is delegated to the definition with this API object, not the wrapper, so
            // the definition applies its own visibility and conflict checks.
            return definition.AssignPropertyValue(this, contract, data);
        }

        /// <summary>
        /// Вычислить значения расчетных свойств.
        /// </summary>
        public void Evaluate()
        {
            // Formulas are evaluated on WrapperPropertyOwner, which is the same object as
            // WrapperFile.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        /// <summary>
        /// Проверить назначаемое значение свойства на уникальность.
        /// </summary>
        /// <param name="definition">Определение свойства.</param>
        /// <param name="contract">
        /// <para>Контракт, в рамках которого происходит назначение значения.</para>
        /// <para>Может быть <c>null</c>.</para>
        /// </param>
        /// <param name="valueData">Данные значения контрольного свойства.</param>
        /// <returns>
        /// Значение <c>true</c>, если проверка успешно завершена; в противном случае - <c>false</c>.
        /// </returns>
        /// <exception cref="PropertyDefinitionIsNotVisibleException">Спецификация свойства <paramref name="definition"/> не является видимой в группе <paramref name="contract"/> или в группе владельца,</exception>
        /// <exception cref="PropertyValueProxyNotBelongToPropertyDefinitionException">Данные значения <paramref name="valueData"/> опеределены для другого свойства.</exception>
        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <summary>
        /// Gets document.
        /// </summary>
        public IDocument Document => Registry.Factory.Create(WrapperFile.FilesOwner) as IDocument;

        /// <summary>
        /// Запрос удаления объекта.
        /// </summary>
        /// <exception cref="EntityIsNotAliveException">INPLACE</exception>
        /// <exception cref="ExternalEntityBelongsToAnotherStorageException">INPLACE</exception>
        public void Delete()
        {
            // The deletion runs inside the logger, so it is recorded in the event log. Calling
            // WrapperFile.Delete directly would leave no log entry.
            FileLogger.LogDeleting(() => WrapperFile.Delete(), WrapperFile);
        }

        /// <summary>
        /// Реализовать контракт точки контекста.
        /// </summary>
        /// <param name="contract">Контракт.</param>
        /// <returns>Реализация контракта.</returns>
        /// <exception cref="PropertyOwnerCouldNotRealizeContractException">INPLACE.</exception>
        /// <exception cref="PropertyOwnerCouldNotHaveContractRealizationException">INPLACE.</exception>
        public IContractRealization RealizeContract(IContract contract)
        {
            // The contract is passed on as is. Errors for contracts that cannot be realized come
            // from PropertyOwnerBehavior.
            var wrapperContractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperFile, contract);
            // A null realization, or one that the factory does not wrap as IContractRealization,
            // comes back as null.
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        /// <summary>
        /// Ликвидировать контракт точки контекста.
        /// </summary>
        /// <param name="contract">Контракт, реализация которого ликвидируется.</param>
        /// <returns>Значение <c>true</c>, если контракт ликвидирован, и <c>false</c>, если контракт не ликвидирован и нет никаких контрольных ошибок, препятствующих ликвидации контракта.</returns>
        /// <exception cref="PropertyOwnerCouldNotHaveContractDerealizationException">INPLACE.</exception>
        /// <exception cref="PropertyOwnerCouldNotDerealizeContractException">INPLACE.</exception>
        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperFile, contract);
        }

        /// <summary>
        /// Добавить динамическое свойство.
        /// </summary>
        /// <param name="contractPropertySource">Источник контрактных свойств.</param>
        /// <exception cref="PropertyOwnerCouldNotAddDynamicPropertyException">INPLACE.</exception>
        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperFile, contractPropertySource);
        }

        /// <summary>
        /// Gets все реализованные контракты.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts => 
            (_realizedContractsMember ??= Registry.Factory.CreateCollectionMember(WrapperFile.RealizedContracts, this, nameof(RealizedContracts))).Collection;

        /// <summary>
        /// Gets все контракты, которым удовлетворяет владелец.
        /// </summary>
        public IModelCollection<IContract> AllContracts => 
            (_allContractsMember ??= Registry.Factory.CreateCollectionMember(WrapperFile.AllContracts, this, nameof(AllContracts))).Collection;

        /// <summary>
        /// Gets унаследованные термины.
        /// </summary>
        public IModelCollection<IConcept> InheritedConcepts => 
            (_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember(WrapperFile.InheritedConcepts, this, nameof(InheritedConcepts))).Collection;

        /// <summary>
        /// Gets термины, назначенные владельцу.
        /// </summary>
        public IModelCollection<IConcept> AutoAppointedConcepts => 
            (_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember(WrapperFile.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts))).Collection;

        /// <summary>
        /// Gets заданные владельцем свойства.
        /// </summary>
        public IModelCollection<IProperty> Properties => 
            Registry.CreateCollectionWrappingMember(WrapperFile.Properties, this, nameof(Properties)).Collection;

        /// <summary>
        /// Gets области, где свойства, заданные владельцем, могут иметь значения. Используются контролом группы.
        /// </summary>
        public IModelCollection<IPropertyOwnerScope> Scopes => 
            (_scopesMember ??= Registry.Factory.CreateCollectionMember(WrapperFile.Scopes, this, nameof(Scopes))).Collection;

        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int Size => WrapperFile.Size;

        /// <summary>
        /// Gets a value indicating whether the file is empty.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsEmpty => WrapperFile.IsEmpty;

        /// <summary>
        /// Gets the documentation file owner.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IFilesOwner FilesOwner => Registry.Factory.Create(WrapperFile.FilesOwner) as IFilesOwner;

        /// <summary>
        /// Gets the identifier of the wrapper.
        /// </summary>
        public Guid Id => WrapperFile.Id;

        /// <summary>
        /// Gets  wrapped object as a property owner.
        /// </summary>
        public IPropertyOwner WrapperPropertyOwner => WrapperFile;

        /// <summary>
        /// Gets wrappped object as a property value owner.
        /// </summary>
        public IPropertyValueOwner WrapperPropertyValueOwner => WrapperFile;

        /// <summary>
        /// Gets wrappped object as a deleteable.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => WrapperFile;

        /// <summary>
        /// Gets wrappped object as a changeable named.
        /// </summary>
        public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperFile;

        /// <summary>
        /// Gets wrappped object as a named.
        /// </summary>
        public IAbleToHaveName WrapperAbleToHaveName => WrapperFile;

        /// <summary>
        /// Gets wrappped object as a described.
        /// </summary>
        public IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperFile;

        /// <summary>
        /// Получить свойства.
        /// </summary>
        /// <param name="options">Параметры выборки свойств.</param>
        /// <returns>Требуемые свойства.</returns>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // The API options are converted to the wrapper's enum before the query. The result is
            // a fresh snapshot and does not follow later changes.
            var wrapperProperties = WrapperFile.GetProperties(Helpers.EnumConverter.FromPropertyCollectionOptions(options));
            ModelCollection<IProperty> properties = new ModelCollection<IProperty>(SubscriptionsManager);
            // Items the factory cannot cast to IProperty throw InvalidCastException here. The
            // explicit cast is used instead of "as", so failures are not silently turned into
            // nulls.
            properties.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)));

            return properties;
        }

        /// <summary>
        /// Получить значение свойства.
        /// </summary>
        /// <param name="propDefCode">Код спецификации свойства.</param>
        /// <returns>Требуемое значение свойства.</returns>
        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            var wrapperPropertyValue = WrapperFile.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(wrapperPropertyValue) as IPropertyValue;
        }

        /// <summary>
        /// Получить свойство владельца.
        /// </summary>
        /// <param name="propDefCode">Код определения свойства.</param>
        /// <param name="contract">Контракт, в рамках которого выполняется выборка свойства.</param>
        /// <param name="ignoreEvents">Флаг регистрации события получения значения свойства.</param>
        /// <returns>Требуемое свойство.</returns>
        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed as null, which selects the property without a contract
            // context.
            var wrapperProperty = WrapperFile.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }

        /// <summary>
        /// Получить свойство владельца.
        /// </summary>
        /// <param name="propertyQualifier">Квалификатор свойства.</param>
        /// <param name="ignoreEvents">Флаг регистрации события получения значения свойства.</param>
        /// <returns>Требуемое свойство.</returns>
        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier is passed to the wrapper as null instead of throwing here.
            var wrapperProperty = WrapperFile.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }

        /// <summary>
        /// Получить реализацию контракта.
        /// </summary>
        /// <param name="contract">Контракт.</param>
        /// <returns>Реализация контракта. Или <c>null</c>, если контракт не реализуется.</returns>
        public IContractRealization GetContractRealization(IContract contract)
        {
            // A null contract is passed on as null. The result is null when the contract is not
            // realized.
            var wrapperContractRealization = WrapperFile.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        /// <summary>
        /// Проверить возможность реализации контракта.
        /// </summary>
        /// <param name="contract">Контракт.</param>
        /// <returns>Признак возможности реализации.</returns>
        public bool CanRealizeContract(IContract contract)
        {
            return WrapperFile.CanRealizeContract(contract?.WrapperContract);
        }

        /// <summary>
        /// Проверить возможность ликвидации контракта.
        /// </summary>
        /// <param name="contract">Контракт.</param>
        /// <returns>Значение <c>true</c>, если контракта возможно ликивидировать, и <c>false</c>, если контракт не может быть ликвидирован.</returns>
        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperFile.CanDerealizeContract(contract?.WrapperContract);
        }

        /// <summary>
        /// Проверить факт реализации владельцем контракта.
        /// </summary>
        /// <param name="contract">Контракт.</param>
        /// <returns>Значение <c>true</c>, если владелец реализует контракт. Или значение <c>false</c>, если владелец назначения не реализует указанный контракт.</returns>
        public bool Realizes(IContract contract)
        {
            return WrapperFile.Realizes(contract?.WrapperContract);
        }

        #region IAbleToDie members

        /// <summary>Получить признак жизни объекта.</summary>
        /// <returns>Значение <c>true</c>, если объект жив. Иначе <c>false</c>.</returns>
        public override bool WrapperIsAlive()
        {
            // A missing wrapper counts as not alive instead of throwing.
            return WrapperFile?.IsAlive ?? false;
        }

        #endregion

        #region ISignAllDeriveable members

        /// <summary>Пометить все связанные объекты на подпись.</summary>
        public override void WrapperSignAllDerived()
        {
            // The base objects are marked first, then the wrapped file. A null wrapper skips only
            // the second step.
            base.WrapperSignAllDerived();
            WrapperFile?.SignAllDerived();
        }

        #endregion
    }
}
