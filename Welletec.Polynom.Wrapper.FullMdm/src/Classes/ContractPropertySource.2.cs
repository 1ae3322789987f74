//------------------------------------------------------------------------------
// Этот код был создан генератором кода wapi.ps1
// Изменения этого файла могут привести к неправильному поведению и будут потеряны, если
// код создается повторно
// </auto-generated>
//------------------------------------------------------------------------------

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using System;
    using System.ComponentModel;
    using Attributes;
    using Welletec.Polynom.Common.Subscriptions;
    using Welletec.Polynom.Engine.Common.Interfaces;
    using Enums;
    using Interfaces;
    using Helpers;
    using Registries;


    /// <summary>Представляет источник свойства в контракте. Реализует <see cref="T:IContractPropertySource"/>.</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class ContractPropertySource : ApiObject, IContractPropertySource
    {
        #region Constructors ----------------------------------------------------
        /// <summary>
        /// Создает объект-обертку над объектом Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource
        /// </summary>
        /// <param name="wrapperContractPropertySource">Объект, методами и свойствами которого будут пользоваться в Wrapper-ном мире.</param>
        /// <param name="registry">Реестр <see cref="IFullMdmRegistry"/>, в котором будет создан объект <see cref="ContractPropertySource"/>.</param>
        /// <param name="subscriptionsManager">Менеджер подписок, в котором будет создан объект <see cref="ContractPropertySource"/>.</param>
        /// <param name="objectIdMapper">Сопоставитель ссылочных объектов, который будет создан объект <see cref="ContractPropertySource"/>.</param>
		public ContractPropertySource(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource wrapperContractPropertySource, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
			base(subscriptionsManager, objectIdMapper, registry)
        {
            // The core object is stored before anything else because the subscription on the next
            // line and the identifier built below both read it. Every other member of this wrapper
            // forwards to this same object.
            WrapperContractPropertySource = wrapperContractPropertySource;
            // Registers the core object with the main property subscriber inherited from
            // ApiObject. This happens in the constructor, so the wrapper is hooked up as soon as
            // it exists, before any caller can read or change it.
            MainPropertySubscriber.SubscribeTo(WrapperContractPropertySource);
            // Receives the parsed enum member. It is only meaningful when TryParse below returns
            // true.
            ObjectType objectType;
            // Parsing the literal name is case-sensitive. If ObjectType has a member named exactly
            // ContractPropertySource, Identifier is built from that member and the core ObjectId.
            // If no such member exists, TryParse returns false without throwing, and Identifier
            // keeps whatever value the base constructor left in it.
            if (Enum.TryParse("ContractPropertySource", out objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperContractPropertySource.ObjectId);
        }
        #endregion
        #region Implementation of IAbleToDie ------------------------------------

        /// <summary>
        /// Хранилище, в котором лежит объект, созданный на основе обертываемого объекта Контекста и обернутый в класс-обертку
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperContractPropertySource.StorageType.ToObjectStorageType();


        /// <summary>
        /// Определяет возможность перезаписи объекта.
        /// <list type="table">
        ///   <listheader>
        ///     <term>Значение</term><description>Описание</description>
        ///   </listheader>
        ///   <item>
        ///     <term>True</term><description>Перезапись возможна.</description>
        ///   </item>
        ///   <item>
        ///     <term>False</term><description>Перезапись невозможна.</description>
        ///   </item>
        /// </list>
        /// </summary>
		public override bool WrapperWriteAccess => WrapperContractPropertySource.WriteAccess;
        #endregion

        #region Implementation of IAbleToHaveId ---------------------------------

        /// <summary>
        /// Идентификационный номер
        /// </summary>
        public System.Guid Id => WrapperContractPropertySource.Id;

        #endregion

        #region Implementation of IFormulaTargetQualifier -----------------------

        /// <summary>
        /// Имя свойства
        /// </summary>
        public string DisplayName => WrapperContractPropertySource.DisplayName;

        /// <summary>
        /// Read-only pass-through with no setter, so the linked state can only be changed on the
        /// core object itself.
        /// </summary>
        public bool IsLinked => WrapperContractPropertySource.IsLinked;
        #endregion

        #region Implementation of IPropertyQualifier ----------------------------

        /// <summary>
        /// Значение свойства по умолчанию
        /// </summary>
        public Interfaces.IPropertyValue DefaultPropertyValue
        {
            // Each read asks the registry factory for a wrapper around the core default value and
            // uses a direct cast. A null result stays null, but a non-null object that is not an
            // Interfaces.IPropertyValue raises InvalidCastException. By contrast, PropertySource
            // and Contract use "as", which yields null in that case.
            get { return (Interfaces.IPropertyValue)Registry.Factory.Create(WrapperContractPropertySource.DefaultPropertyValue); }
            // Writes do not go straight to the core object; they go through the property
            // definition, as the lines below show.
            set
            {
                // The guard checks the storage type of the owning contract, not this source's own
                // WrapperStorageType. If the contract is Permanent, the setter throws before
                // touching the definition.
                if (WrapperContractPropertySource.Contract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Permanent)
			        throw new Welletec.Polynom.Engine.Core.Exceptions.ChangePermanentObjectException(); 
			
                // The definition from GetPropertyDefinition is cast to the concrete
                // PropertyDefinition to reach its overload that takes core objects. A null value
                // is passed on as null, the fourth argument is always null, and the out result is
                // discarded.
                Interfaces.IPropertyDefinition propertyDefinition = GetPropertyDefinition();
			    ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperContractPropertySource, propertyDefinition.WrapperPropertyDefinition, value == null ? null : value.WrapperPropertyValue, null, out _);
            }
        }

        /// <summary>
        /// Единица измерения свойства по умолчанию
        /// </summary>
        /// <value>
        /// <list type="table">
        ///   <listheader>
        ///     <term>Значение</term><description>Описание</description>
        ///   </listheader>
        ///   <item>
        ///     <term><see cref="T:Interfaces.IMeasureUnit"/></term><description>Единица измерения свойства по умолчанию</description>
        ///   </item>
        ///   <item>
        ///     <term>null</term><description>Не определено</description>
        ///   </item>
        /// </list>
        /// </value>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual Interfaces.IMeasureUnit DefaultMeasureUnit
        {
            // Reads go through CreateMeasureUnit rather than Create. Per the summary above, null
            // means no default unit is defined.
            get { return Registry.Factory.CreateMeasureUnit(WrapperContractPropertySource.DefaultMeasureUnit); }
            set
            {
                // Same Permanent-contract guard as DefaultPropertyValue. The boolean flags below
                // have no such guard and write straight through to the core object.
                if (WrapperContractPropertySource.Contract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Permanent)
			        throw new Welletec.Polynom.Engine.Core.Exceptions.ChangePermanentObjectException();
			
                // Assigning null clears the core default unit. Otherwise the core unit is taken
                // from the given wrapper.
                WrapperContractPropertySource.DefaultMeasureUnit = value != null ? value.WrapperMeasureUnit : null;
            }
        }

        /// <summary>
        /// Признак обязательности свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsMandatory
        {
            // From here to IsUsedInModelFamiliesDefault, each getter and setter forwards unchanged
            // to the core flag of the same name. The wrapper adds no validation of its own.
            get { return WrapperContractPropertySource.IsMandatory; }
            set { WrapperContractPropertySource.IsMandatory = value; }
        }

        /// <summary>
        /// Признак скрытого свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsHidden
        {
            // Plain pass-through, like IsMandatory above.
            get { return WrapperContractPropertySource.IsHidden; }
            set { WrapperContractPropertySource.IsHidden = value; }
        }

        /// <summary>
        /// Признак специального свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsSpecial
        {
            // Plain pass-through. The matching IsSpecialEnabled below is not consulted on write.
            get { return WrapperContractPropertySource.IsSpecial; }
            set { WrapperContractPropertySource.IsSpecial = value; }
        }

        /// <summary>
        /// Признак уникальности значения свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsUnique
        {
            // Plain pass-through. SetIsUniqueAsync and ResetIsUniqueAsync below offer an
            // asynchronous route to change uniqueness in addition to this setter.
            get { return WrapperContractPropertySource.IsUnique; }
            set { WrapperContractPropertySource.IsUnique = value; }
        }

        /// <summary>
        /// Признак индексируемого свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsIndexable
        {
            // Plain pass-through to the core flag.
            get { return WrapperContractPropertySource.IsIndexable; }
            set { WrapperContractPropertySource.IsIndexable = value; }
        }

        /// <summary>
        /// Признак подстановки значения по умолчанию в случае попытки установки пустого значения
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual bool IsDefaultIfEmpty
        {
            // Plain pass-through. Its availability is reported separately by
            // IsDefaultIfEmptyEnabled near the end of this region.
            get { return WrapperContractPropertySource.IsDefaultIfEmpty; }
            set { WrapperContractPropertySource.IsDefaultIfEmpty = value; }
        }

        /// <summary>
        /// Признак динамического свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsDynamic
        {
            // Plain pass-through to the core flag.
            get { return WrapperContractPropertySource.IsDynamic; }
            set { WrapperContractPropertySource.IsDynamic = value; }
        }

        /// <summary>
        /// Признак публичного свойства
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsPublic
        {
            // Plain pass-through. The paired read-only value is IsPublicEnabled further down.
            get { return WrapperContractPropertySource.IsPublic; }
            set { WrapperContractPropertySource.IsPublic = value; }
        }

        /// <summary>
        /// Признак представления свойства в списке используемых свойств
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsDisplayedForSelection
        {
            // Plain pass-through to the core flag.
            get { return WrapperContractPropertySource.IsDisplayedForSelection; }
            set { WrapperContractPropertySource.IsDisplayedForSelection = value; }
        }

        /// <summary>
        /// Признак обязательного присвоения свойства перед подстановкой
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual bool IsSetBeforeApplying
        {
            // Plain pass-through to the core flag.
            get { return WrapperContractPropertySource.IsSetBeforeApplying; }
            set { WrapperContractPropertySource.IsSetBeforeApplying = value; }
        }

        /// <summary>
        /// Признак использования прав в моделях и семействах по умолчанию
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual bool IsUsedInModelFamiliesDefault
        {
            // Plain pass-through to the core flag.
            get { return WrapperContractPropertySource.IsUsedInModelFamiliesDefault; }
            set { WrapperContractPropertySource.IsUsedInModelFamiliesDefault = value; }
        }

        /// <summary>
        /// Each *Enabled member is a read-only pass-through of the matching core value. None of the
        /// setters in this class read them, so writing a flag here does not check them first.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsMandatoryEnabled => WrapperContractPropertySource.IsMandatoryEnabled;

        /// <summary>
        /// Read-only counterpart of IsHidden.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsHiddenEnabled => WrapperContractPropertySource.IsHiddenEnabled;

        /// <summary>
        /// Read-only counterpart of IsSpecial.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsSpecialEnabled => WrapperContractPropertySource.IsSpecialEnabled;

        /// <summary>
        /// Read-only counterpart of IsUnique.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUniqueEnabled => WrapperContractPropertySource.IsUniqueEnabled;

        /// <summary>
        /// Read-only counterpart of IsIndexable.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsIndexableEnabled => WrapperContractPropertySource.IsIndexableEnabled;

        /// <summary>
        /// Read-only counterpart of IsDynamic.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDynamicEnabled => WrapperContractPropertySource.IsDynamicEnabled;

        /// <summary>
        /// Read-only counterpart of IsDisplayedForSelection.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDisplayedForSelectionEnabled => WrapperContractPropertySource.IsDisplayedForSelectionEnabled;

        /// <summary>
        /// Read-only counterpart of IsSetBeforeApplying.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsSetBeforeApplyingEnabled => WrapperContractPropertySource.IsSetBeforeApplyingEnabled;

        /// <summary>
        /// Read-only counterpart of IsUsedInModelFamiliesDefault.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUsedInModelFamiliesDefaultEnabled => WrapperContractPropertySource.IsUsedInModelFamiliesDefaultEnabled;

        /// <summary>
        /// Признак доступности только для чтения
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsReadOnly
        {
            // Plain pass-through. Unlike DefaultPropertyValue and DefaultMeasureUnit, there is no
            // Permanent-contract check here.
            get { return WrapperContractPropertySource.IsReadOnly; }
            set { WrapperContractPropertySource.IsReadOnly = value; }
        }

        /// <summary>
        /// Read-only counterpart of IsReadOnly.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsReadOnlyEnabled => WrapperContractPropertySource.IsReadOnlyEnabled;

        /// <summary>
        /// Read-only counterpart of IsPublic.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsPublicEnabled => WrapperContractPropertySource.IsPublicEnabled;

        /// <summary>
        /// Read-only pass-through. This class has no IsDefault member to pair it with.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDefaultEnabled => WrapperContractPropertySource.IsDefaultEnabled;

        /// <summary>
        /// Признак того, что имя свойства задано пользователем, а не получено автоматически.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public virtual bool IsNameManuallySet
        {
            // Plain pass-through. It sits alongside SetDisplayName and GetAutoGeneratedNamePreview
            // below, which forward name handling to the core object.
            get { return WrapperContractPropertySource.IsNameManuallySet; }
            set { WrapperContractPropertySource.IsNameManuallySet = value; }
        }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public int Position
        {
            // Forwards unchanged. The wrapper does not check the range or uniqueness of the
            // position.
            get { return WrapperContractPropertySource.Position; }
            set { WrapperContractPropertySource.Position = value; }
        }

        /// <summary>
        /// Смысл компонента определения свойства
        /// </summary>
        /// <value>
        /// <list type="table">
        ///   <listheader>
        ///     <term>Значение</term><description>Описание</description>
        ///   </listheader>
        ///   <item>
        ///     <term>null</term><description>Не определено</description>
        ///   </item>
        /// </list>
        /// </value>
        [MetaMemberType(MemberTypes.Role)]
        public IPropertySource PropertySource => Registry.Factory.Create(WrapperContractPropertySource.PropertySource) as IPropertySource;

        /// <summary>
        /// Путь, описывающий принадлежность объекта к владельцу
        /// </summary>
        /// <value>
        /// <list type="table">
        ///   <listheader>
        ///     <term>Значение</term><description>Описание</description>
        ///   </listheader>
        ///   <item>
        ///     <term>Null</term><description>Если объект является корневым</description>
        ///   </item>
        /// </list>
        /// </value>
        public string AbsoluteCode
        {
            // Because WrapperAbsoluteCodeableApiObject below returns the core object through an
            // implicit conversion, the core type implements this interface. This explicit cast
            // therefore succeeds for any non-null core object.
            get => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject)WrapperContractPropertySource).AbsoluteCode;
        }

        /// <summary>
        /// Признак подстановки значения по умолчанию в случае попытки установки пустого значения
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDefaultIfEmptyEnabled => WrapperContractPropertySource.IsDefaultIfEmptyEnabled;
        #endregion

        #region Implementation of IPropertyValueOwner ---------------------------

        /// <summary>
        /// Переопределяет значение свойства владельца
        /// </summary>
        /// <param name="data">Параметры операции установки значения свойства</param>
        /// <returns>Свойство
        ///   <see cref="T:Interfaces.IPropertyValue"/>
        /// </returns>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
        public Interfaces.IPropertyValue AssignPropertyValue(IPropertyValueData data)
        {
            // Goes through the interface-level AssignPropertyValue, passing this wrapper and the
            // wrapped Contract. Unlike the DefaultPropertyValue setter, no Permanent-contract
            // check is made in the wrapper before delegating.
            return GetPropertyDefinition().AssignPropertyValue(this, Contract, data);
        }

        #endregion

        #region Implementation of IContractPropertySource --------------------------
        /// <summary>
        /// Returns an operation rather than changing values directly.
        /// </summary>
        public IAsyncOperation SetDefaultMeasureUnitForAllValues()
        {
            // Only asks the async operation registry for an operation bound to this wrapper and
            // returns it. No core object is changed in this method.
            return Registry.AsyncOperationRegistry.CreateSetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation(this);
        }

        /// <summary>
        /// Выполняет установку признака уникальности свойства
        /// </summary>
        /// <returns> <see cref="IAsyncOperation"/> Асинхронная операция <see cref="IAsyncOperation"/></returns>
        public IAsyncOperation SetIsUniqueAsync()
        {
            // Same pattern as SetDefaultMeasureUnitForAllValues: the registry builds the operation
            // for this wrapper, and nothing is changed here.
            return Registry.AsyncOperationRegistry.CreateSetIsUniquePropertyAsyncOperation(this);
        }

        /// <summary>
        /// Выполняет сброс признака уникальности свойства
        /// </summary>
        /// <returns> <see cref="IAsyncOperation"/> Асинхронная операция <see cref="IAsyncOperation"/></returns>
        public IAsyncOperation ResetIsUniqueAsync()
        {
            // Counterpart of SetIsUniqueAsync, built by a separate registry method.
            return Registry.AsyncOperationRegistry.CreateResetIsUniquePropertyAsyncOperation(this);
        }

        /// <summary>
        /// Assigns a formula to this source as seen from one particular property owner, rather than
        /// to the source itself.
        /// </summary>
        public void SetFormula(IPropertyOwner propertyOwner, IFormula formula)
        {
            // Builds a contract-property model object that pairs the owner's core object with this
            // core source. A new one is created on every call, and the formula is read and written
            // through it.
            var contractProperty = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.ModelObjectsFactory.CreateContractProperty(propertyOwner.WrapperPropertyOwner, WrapperContractPropertySource);

            // Captures the current formula before the comparison and the log call, which receive
            // both the old and the new value.
            var existingFormula = contractProperty.EvaluationPropertyInfo.Formula;
            // The formula argument is dereferenced here. A null formula throws
            // NullReferenceException on this line, whereas AddAppointedFormula maps a null formula
            // to null.
            var newFormula = formula.WrapperFormula;
            // Static Equals treats two nulls as equal and otherwise calls the existing formula's
            // Equals. When the formula already set is passed again, the method returns before
            // anything is logged or assigned.
            if (Equals(existingFormula, newFormula))
                return;

            // The assignment sits inside the delegate handed to the logger, so it happens only
            // when the logger invokes it. The delegate ignores its three parameters and uses the
            // captured contractProperty and newFormula.
            Registry.EventLoggersSource.PropertyOwnerLogger.LogSettingFormulaToProperty((_, _, _) => contractProperty.EvaluationPropertyInfo.Formula = newFormula,
                contractProperty.PropertyOwner,
                contractProperty.ContractPropertySource,
                existingFormula,
                newFormula);
        }

        /// <summary>
        /// Virtual, so derived wrappers can change how renaming is done.
        /// </summary>
        public virtual void SetDisplayName(string newDisplayName)
        {
            // Forwards the name unchanged. Whether IsNameManuallySet changes as a result is
            // decided by the core object.
            WrapperContractPropertySource.SetDisplayName(newDisplayName);
        }

        /// <summary>
        /// Returns the wrapped result of the core add, or null if the factory result is not an
        /// IAppointedFormula.
        /// </summary>
        public IAppointedFormula AddAppointedFormula(IFormulaAppointer formulaAppointer, IFormula formula)
        {
            // Takes the formula appointer logger from the registry's event logger source.
            var contractPropPropertySourceFormulaAppointerLogger = Registry.EventLoggersSource.FormulaAppointerLogger;
            // The logger receives the delegate plus this core source, the core appointer and the
            // core formula. The delegate's three parameters take those values in that order and
            // add the formula on the appointer. formulaAppointer must be non-null, while a null
            // formula is passed on as null.
            return
                Registry.Factory.Create(
                contractPropPropertySourceFormulaAppointerLogger.LogAddingAppointedFormula((conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) => wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula),
                        this.WrapperContractPropertySource,
                        formulaAppointer.WrapperFormulaAppointer,
                        formula == null ? null : formula.WrapperFormula
                )
            ) as IAppointedFormula;
        }

        /// <summary>
        /// Wraps the core contract on every read. A factory result that is not an
        /// Interfaces.IContract becomes null.
        /// </summary>
        public Interfaces.IContract Contract => Registry.Factory.Create(WrapperContractPropertySource.Contract) as Interfaces.IContract;
        #endregion ConceptPropertySource

        #region Implementation of ISinglePropertyValueOwner ---------------------

        /// <summary>
        /// Определение свойства для свойства-владельца
        /// </summary>
        /// <returns>Свойство
        ///   <see cref="T:Interfaces.IPropertyDefinition"/>
        /// </returns>
        public IPropertyDefinition GetPropertyDefinition()
        {
            // Asks the core object for its own definition; the wrapper holds no copy of it.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition propertyDefinition = WrapperContractPropertySource.GetPropertyDefinition();
            // Wraps the core definition. DefaultPropertyValue and AssignPropertyValue both rely on
            // this method to reach the definition.
            return Registry.Factory.Create(propertyDefinition) as IPropertyDefinition;
        }
        #endregion

        #region Implementation of ISearchConditionTargetQualifier ---------------

        #endregion

        /// <summary>
        /// Looks up the formula appointed for a given appointer.
        /// </summary>
        public IAppointedFormula GetAppointedFormula(IFormulaAppointer formulaAppointer)
        {
            // A null appointer is allowed; the null-conditional passes null to the core lookup
            // instead of throwing.
            var appointedFormula = WrapperContractPropertySource.GetAppointedFormula(formulaAppointer?.WrapperFormulaAppointer);
            // Wraps the core result, yielding null if it is not an IAppointedFormula.
            return Registry.Factory.Create(appointedFormula) as IAppointedFormula;
        }

        /// <summary>
        /// Gives the name the core object would generate, without applying it.
        /// </summary>
        public string GetAutoGeneratedNamePreview()
        {
            // Forwards unchanged to the core object.
            return WrapperContractPropertySource.GetAutoGeneratedNamePreview();
        }

        /// <summary>
        /// Cache field for the AllFormulas member, left null until first read.
        /// </summary>
        private Welletec.Polynom.Wrapper.Common.Extensions.Model.Members.IBaseCollectionWrappingMember<IFormula> _allFormulasMember;
        /// <summary>
        /// The ??= creates the collection member on the first read and reuses it afterwards, so
        /// repeated reads return the Collection of one member object. The member is given this
        /// wrapper and the property name as its owner context.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IFormula> AllFormulas => (_allFormulasMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula, IFormula>(WrapperContractPropertySource.AllFormulas, this, nameof(AllFormulas))).Collection;
        /// <summary>
        /// Cache field for the nested wrappers member, following the same pattern as
        /// _allFormulasMember.
        /// </summary>
        private Welletec.Polynom.Wrapper.Common.Extensions.Model.Members.IBaseCollectionWrappingMember<INestedContractPropertySourceWrapper> _nestedContractPropertySourceWrappersMember;
        /// <summary>
        /// Lazily created and cached exactly as in AllFormulas, wrapping the core nested-wrapper
        /// collection.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<INestedContractPropertySourceWrapper> NestedContractPropertySourceWrappers => (_nestedContractPropertySourceWrappersMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper, INestedContractPropertySourceWrapper>(WrapperContractPropertySource.NestedContractPropertySourceWrappers, this, nameof(NestedContractPropertySourceWrappers))).Collection;

        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource WrapperContractPropertySource { get; }
        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner => WrapperContractPropertySource;
        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperContractPropertySource;
        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperContractPropertySource;
        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperContractPropertySource;
        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier WrapperFormulaTargetQualifier => WrapperContractPropertySource;
        /// <summary>Wrapper-объект, предоставляемый ядром.</summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISearchConditionTargetQualifier WrapperSearchConditionTargetQualifier => WrapperContractPropertySource;

        #region Конец класса
        #endregion

        #region Overrides of ApiObject

        /// <summary>
        /// Base handling runs first. The two checks below are independent, so a single event that
        /// matches both raises the same pair of notifications twice.
        /// </summary>
        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
            // Lets ApiObject process the event before this class adds its own notifications.
            base.OnEventProcessingOverride(publisher, @event);
            
            // Compares the publisher against the core default value property object, so changes
            // published by that object are recognised here.
            if(Equals(publisher, WrapperContractPropertySource.DefaultPropertyValueProperty))
            {
                // Both members are notified together because the measure unit is treated as tied
                // to the default value.
                OnPropertyChanged(nameof(DefaultMeasureUnit));
                OnPropertyChanged(nameof(DefaultPropertyValue));
            }
            
            // If the event is not a PropertyEvent, null is compared with "DefaultMeasureUnit" and
            // the check fails. For example, a PropertyEvent whose PropertyName is
            // "DefaultMeasureUnit" raises both notifications.
            if(Equals(@event is Welletec.Polynom.Wrapper.Common.Extensions.Model.Events.PropertyEvent propertyEvent ? propertyEvent.PropertyName : default, nameof(WrapperContractPropertySource.DefaultMeasureUnit)))
            {
                // Same pair as above, raised in the same order.
                OnPropertyChanged(nameof(DefaultMeasureUnit));
                OnPropertyChanged(nameof(DefaultPropertyValue));
            }
        }

        /// <summary>
        /// Liveness depends only on the core object.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            // The comparison with true turns the nullable result into false when the core object
            // is null.
            return WrapperContractPropertySource?.IsAlive == true;
        }

        /// <summary>
        /// Propagates the call down the wrapper chain.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // Base first, then the core object.
            base.WrapperSignAllDerived();
            // The null-conditional skips the core call if the core object is absent.
            WrapperContractPropertySource?.SignAllDerived();
        }
        #endregion
    }
}
