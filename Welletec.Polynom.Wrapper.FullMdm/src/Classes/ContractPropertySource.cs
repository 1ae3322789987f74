/*
 * Wraps a contract property source from the lower-level properties model as an API object: nearly
 * every property reads or writes straight through to the wrapped instance held in
 * WrapperContractPropertySource, and related wrapped objects are turned into API objects through
 * Registry.Factory. Edits to the default value and the default measure unit are refused when the
 * owning contract is permanent. Formula changes go through the registry's event loggers, which
 * receive a callback that performs the change. Events from the wrapped object are turned into
 * change notifications for DefaultMeasureUnit and DefaultPropertyValue.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal abstract class ContractPropertySource : ApiObject, IContractPropertySource
    {
        #region .ctors and public static methods

        /// <summary>
        /// Stores the wrapped source, subscribes to it with AfterMargin priority, and builds the
        /// identifier from the ObjectType member named "ContractPropertySource" plus the wrapped
        /// ObjectId.
        /// </summary>
        public ContractPropertySource(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource wrapperContractPropertySource, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperContractPropertySource = wrapperContractPropertySource;            
            // The events reaching OnEventProcessingOverride below are matched against members of
            // this wrapped object, so it must be assigned before this subscription is made.
            MainPropertySubscriber.SubscribeTo(WrapperContractPropertySource, new SubscriptionInfo (SubscriptionPriority.AfterMargin)); 
            // Identifier is assigned only when the name parses as an ObjectType member; if parsing
            // fails, it is left as it was after the base constructor.
            if (Enum.TryParse("ContractPropertySource", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperContractPropertySource.ObjectId);
            }
        } 

        #endregion
        
        #region Data Stores
        /// <summary>
        /// Cached collection wrappers behind AllFormulas and NestedContractPropertySourceWrappers;
        /// each is passed by ref to Registry.Factory.EnsureCollectionMember, which fills or reuses
        /// it.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IFormula>>? _allFormulasMember;
        private SoftReference<ICollectionWrappingMember<INestedContractPropertySourceWrapper>>? _nestedContractPropertySourceWrappersMember;
        #endregion Data Stores

        #region interface IPropertyValueOwner
        #region Properties
        /// <summary>
        /// The wrapped storage type is converted to ObjectStorageType by the ToObjectStorageType
        /// extension.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperContractPropertySource.StorageType.ToObjectStorageType();
        
        public override bool WrapperWriteAccess => WrapperContractPropertySource.WriteAccess;
        #endregion Properties
        #endregion interface IPropertyValueOwner

        #region interface IContractPropertySource

        #region Core member Properties

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource WrapperContractPropertySource { get; }
        public string DisplayName
        {
            get => WrapperContractPropertySource.DisplayName;
        }
        public IPropertyValue DefaultPropertyValue
        {
            // The wrapped default value is converted by Registry.Factory and cast directly, so a
            // result that is not an IPropertyValue throws InvalidCastException.
            get => (IPropertyValue)Registry.Factory.Create(WrapperContractPropertySource.DefaultPropertyValue);
            set
            {
                // The check uses the storage type of the owning contract, not this source's own
                // WrapperStorageType.
                if (WrapperContractPropertySource.Contract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Permanent)
                {
                    throw new Welletec.Polynom.Engine.Core.Exceptions.ChangePermanentObjectException();
                }
                // The definition is cast to the concrete PropertyDefinition to reach its
                // assignment overload. A null value passes a null wrapper value, and the measure
                // unit returned through out is discarded.
                var propertyDefinition = GetPropertyDefinition();
                ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperContractPropertySource, propertyDefinition.WrapperPropertyDefinition, value?.WrapperPropertyValue, null, out var outMeasureUnit);
            }
        }
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual IMeasureUnit DefaultMeasureUnit
        {
            // The wrapped unit is converted through CreateMeasureUnit rather than the general
            // Create.
            get => Registry.Factory.CreateMeasureUnit(WrapperContractPropertySource.DefaultMeasureUnit);
            set
            {
                // Same permanent-contract guard as the DefaultPropertyValue setter; a null value
                // clears the wrapped default unit.
                if (WrapperContractPropertySource.Contract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Permanent)
                {
                    throw new Welletec.Polynom.Engine.Core.Exceptions.ChangePermanentObjectException();
                }
                WrapperContractPropertySource.DefaultMeasureUnit = value?.WrapperMeasureUnit;
            }
        }
        /// <summary>
        /// This flag and the other boolean flags through IsNameManuallySet read and write the
        /// wrapped object directly. Unlike the two default members above, their setters make no
        /// permanent-contract check.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsMandatory
        {
            get => WrapperContractPropertySource.IsMandatory;
            set => WrapperContractPropertySource.IsMandatory = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsHidden
        {
            get => WrapperContractPropertySource.IsHidden;
            set => WrapperContractPropertySource.IsHidden = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsSpecial
        {
            get => WrapperContractPropertySource.IsSpecial;
            set => WrapperContractPropertySource.IsSpecial = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsUnique
        {
            get => WrapperContractPropertySource.IsUnique;
            set => WrapperContractPropertySource.IsUnique = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsIndexable
        {
            get => WrapperContractPropertySource.IsIndexable;
            set => WrapperContractPropertySource.IsIndexable = value;
        }
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual bool IsDefaultIfEmpty
        {
            get => WrapperContractPropertySource.IsDefaultIfEmpty;
            set => WrapperContractPropertySource.IsDefaultIfEmpty = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsDynamic
        {
            get => WrapperContractPropertySource.IsDynamic;
            set => WrapperContractPropertySource.IsDynamic = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsPublic
        {
            get => WrapperContractPropertySource.IsPublic;
            set => WrapperContractPropertySource.IsPublic = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsDisplayedForSelection
        {
            get => WrapperContractPropertySource.IsDisplayedForSelection;
            set => WrapperContractPropertySource.IsDisplayedForSelection = value;
        }
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual bool IsSetBeforeApplying
        {
            get => WrapperContractPropertySource.IsSetBeforeApplying;
            set => WrapperContractPropertySource.IsSetBeforeApplying = value;
        }
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public virtual bool IsUsedInModelFamiliesDefault
        {
            get => WrapperContractPropertySource.IsUsedInModelFamiliesDefault;
            set => WrapperContractPropertySource.IsUsedInModelFamiliesDefault = value;
        }
        [MetaMemberType(MemberTypes.DerivedDefaultAttribute)]
        public virtual bool IsReadOnly
        {
            get => WrapperContractPropertySource.IsReadOnly;
            set => WrapperContractPropertySource.IsReadOnly = value;
        }
        [MetaMemberType(MemberTypes.Attribute)]
        public virtual bool IsNameManuallySet
        {
            get => WrapperContractPropertySource.IsNameManuallySet;
            set => WrapperContractPropertySource.IsNameManuallySet = value;
        }
        [GenerationOptionsAttribute(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue (IPropertyValueData data)
        {
            // Delegates to the resolved property definition, passing this source and its Contract
            // so the definition knows where to assign the value.
            return GetPropertyDefinition().AssignPropertyValue (this, Contract, data);
        }
        public IAsyncOperation SetDefaultMeasureUnitForAllValues()
        {
            // Returns the operation built by the async-operation registry for this source;
            // starting and completing it is left to the caller and that registry.
            return Registry.AsyncOperationRegistry.CreateSetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation(this);
        }
        public IAsyncOperation SetIsUniqueAsync()
        {
            return Registry.AsyncOperationRegistry.CreateSetIsUniquePropertyAsyncOperation(this);
        }
        public IAsyncOperation ResetIsUniqueAsync()
        {
            return Registry.AsyncOperationRegistry.CreateResetIsUniquePropertyAsyncOperation(this);
        }
        /// <summary>
        /// Formula is dereferenced without a null check, so a null formula throws
        /// NullReferenceException, while an unchanged formula returns before anything is logged.
        /// </summary>
        public void SetFormula(IPropertyOwner propertyOwner, IFormula formula)
        {
            // Builds the owner-specific contract property. The evaluation-required and
            // indirect-dependency-required options are combined with a bitwise OR.
            var property = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.ModelObjectsFactory.CreateContractProperty(propertyOwner.WrapperPropertyOwner, WrapperContractPropertySource,
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.OwnerPropertyOptions.IsEvaluationRequired | Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.OwnerPropertyOptions.IsIndirectDependencyRequired);

            var oldFormula = property.EvaluationPropertyInfo.Formula;
            var newFormula = formula.WrapperFormula;
            // The static object.Equals treats two nulls as equal, so clearing an already empty
            // formula is also a no-op.
            if (Equals(oldFormula, newFormula))
            {
                return;
            }

            // The assignment runs only inside this callback, so whether and when the formula
            // changes depends on the property-owner logger invoking it; the three callback
            // arguments are ignored.
            Registry.EventLoggersSource.PropertyOwnerLogger.LogSettingFormulaToProperty(
                (_, _, _) =>
                {
                    property.EvaluationPropertyInfo.Formula = newFormula;
                },
                property.PropertyOwner, 
                property.ContractPropertySource, 
                oldFormula, 
                newFormula);
        }
        /// <summary>
        /// Virtual so derived sources can change how renaming is forwarded.
        /// </summary>
        public virtual void SetDisplayName (string newDisplayName)
        {
            WrapperContractPropertySource.SetDisplayName(newDisplayName);
        }
        /// <summary>
        /// The formula may be null, in which case a null wrapper formula is passed. The appointer
        /// is dereferenced unguarded.
        /// </summary>
        public IAppointedFormula? AddAppointedFormula(IFormulaAppointer formulaAppointer, IFormula? formula)
        {
            var wrapperLogger = Registry.EventLoggersSource.FormulaAppointerLogger;
            // The actual addition happens in this delegate, which the formula-appointer logger
            // calls with the source, appointer and formula it was given.
            Func < Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier,
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer,
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula,
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IAppointedFormula > logFunc =
                (conceptPropertySource, wrapperFormulaAppointer, wrapperFormula) =>
                {
                    return wrapperFormulaAppointer.AddAppointedFormula(conceptPropertySource, wrapperFormula);
                };

            var wrapperObject = wrapperLogger.LogAddingAppointedFormula(logFunc, WrapperContractPropertySource, formulaAppointer.WrapperFormulaAppointer, formula?.WrapperFormula);

            // The as cast yields null when the factory result is not an IAppointedFormula, which
            // matches the nullable return type.
            return Registry.Factory.Create(wrapperObject) as IAppointedFormula;
        }
        #endregion Core member Properties

        #region Derived member Properties
        
        /// <summary>
        /// Uses an as cast, so this is null when the factory does not produce an IContract.
        /// </summary>
        public IContract Contract => Registry.Factory.Create(WrapperContractPropertySource.Contract) as IContract;
        /// <summary>
        /// Each ...Enabled property forwards the wrapped flag that reports whether the matching
        /// setting is available; this class adds no logic of its own.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsMandatoryEnabled => WrapperContractPropertySource.IsMandatoryEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsHiddenEnabled => WrapperContractPropertySource.IsHiddenEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsSpecialEnabled => WrapperContractPropertySource.IsSpecialEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUniqueEnabled => WrapperContractPropertySource.IsUniqueEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsIndexableEnabled => WrapperContractPropertySource.IsIndexableEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDynamicEnabled => WrapperContractPropertySource.IsDynamicEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDisplayedForSelectionEnabled => WrapperContractPropertySource.IsDisplayedForSelectionEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsSetBeforeApplyingEnabled => WrapperContractPropertySource.IsSetBeforeApplyingEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUsedInModelFamiliesDefaultEnabled => WrapperContractPropertySource.IsUsedInModelFamiliesDefaultEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsReadOnlyEnabled => WrapperContractPropertySource.IsReadOnlyEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsPublicEnabled => WrapperContractPropertySource.IsPublicEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDefaultEnabled => WrapperContractPropertySource.IsDefaultEnabled;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public int Position { get => WrapperContractPropertySource.Position; set => WrapperContractPropertySource.Position = value; }
        public string AbsoluteCode => WrapperContractPropertySource.AbsoluteCode;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsDefaultIfEmptyEnabled => WrapperContractPropertySource.IsDefaultIfEmptyEnabled;
        /// <summary>
        /// Null when the wrapped source has no matching property source or the factory result is
        /// not an IPropertySource.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource? PropertySource => Registry.Factory.Create(WrapperContractPropertySource.PropertySource) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertySource;
        public bool IsLinked => WrapperContractPropertySource.IsLinked;
        /// <summary>
        /// The first access fills _allFormulasMember through the ref argument; later accesses pass
        /// the same field back so the factory can reuse or rebuild the wrapper.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IFormula> AllFormulas => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormula, IFormula >
            (ref _allFormulasMember, WrapperContractPropertySource.AllFormulas, this).Collection;
        /// <summary>
        /// Same lazy pattern as AllFormulas, using its own field so the two collections are cached
        /// independently.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<INestedContractPropertySourceWrapper> NestedContractPropertySourceWrappers => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper, INestedContractPropertySourceWrapper >
            (ref _nestedContractPropertySourceWrappersMember, WrapperContractPropertySource.NestedContractPropertySourceWrappers, this).Collection;
        public Guid Id => WrapperContractPropertySource.Id;
        #endregion Derived member Properties

        #endregion interface IContractPropertySource

        #region ISinglePropertyValueOwner

        /// <summary>
        /// The same wrapped instance is exposed under each interface view below, so all of them
        /// share one underlying object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner => WrapperContractPropertySource;
        #endregion ISinglePropertyValueOwner    

        #region IPropertyValueOwner

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperContractPropertySource;
        #endregion IPropertyValueOwner

        #region IPropertyQualifier

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperContractPropertySource;
        #endregion IPropertyQualifier

        #region IAbsoluteCodeableApiObject
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperContractPropertySource;
        #endregion IAbsoluteCodeableApiObject    

        #region IFormulaTargetQualifier

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier WrapperFormulaTargetQualifier => WrapperContractPropertySource;
        #endregion IFormulaTargetQualifier    

        #region ISearchConditionTargetQualifier

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISearchConditionTargetQualifier WrapperSearchConditionTargetQualifier => WrapperContractPropertySource;
        #endregion ISearchConditionTargetQualifier

        public string GetAutoGeneratedNamePreview() => WrapperContractPropertySource.GetAutoGeneratedNamePreview();
        /// <summary>
        /// The wrapped definition is converted with an as cast, so the result can be null. Callers
        /// such as the DefaultPropertyValue setter and AssignPropertyValue use it without a null
        /// check.
        /// </summary>
        public IPropertyDefinition GetPropertyDefinition()
        {
            var concept = WrapperContractPropertySource.GetPropertyDefinition();
            return Registry.Factory.Create(concept) as IPropertyDefinition;
        }
        public IAppointedFormula? GetAppointedFormula (IFormulaAppointer formulaAppointer)
        {
            // A null appointer is passed on as null rather than rejected; the result is null when
            // nothing is found or the conversion fails.
            var concept = WrapperContractPropertySource.GetAppointedFormula (formulaAppointer?.WrapperFormulaAppointer);
            return Registry.Factory.Create(concept) as IAppointedFormula;
        }
        #region Protected methods

        protected override void OnEventProcessingOverride(IPublisher publisher, Welletec.Polynom.Common.Subscriptions.Event @event)
        {
            // The base handling runs first, before this override adds its own notifications.
            base.OnEventProcessingOverride(publisher, @event);
            // A change published by the wrapped default-value property affects both exposed
            // members, since the measure unit is read from the same source.
            if (Equals(publisher, WrapperContractPropertySource.DefaultPropertyValueProperty))
            {
                OnPropertyChanged ("DefaultMeasureUnit");
                OnPropertyChanged ("DefaultPropertyValue");
            }
            // This test is independent of the first. For example, a PropertyEvent named
            // "DefaultMeasureUnit" published by DefaultPropertyValueProperty passes both tests and
            // raises four notifications: two for each property.
            if (@event is Welletec.Polynom.Wrapper.Common.Extensions.Model.Events.PropertyEvent propertyEvent && 
                Equals(propertyEvent.PropertyName, nameof(DefaultMeasureUnit)))
            {
                OnPropertyChanged("DefaultMeasureUnit");
                OnPropertyChanged("DefaultPropertyValue");
            }
        }
        public override bool WrapperIsAlive()
        {
            // The null-conditional compared with true makes a missing wrapper report false instead
            // of throwing.
            return WrapperContractPropertySource?.IsAlive == true;
        }
        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, then the wrapped object, which is skipped when it is
            // null.
            base.WrapperSignAllDerived();
            WrapperContractPropertySource?.SignAllDerived();
        }
        #endregion Protected methods
    }
}
