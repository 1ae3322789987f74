/*
 * Adapts a wrapper-layer concept property source to the FullMdm IConceptPropertySource interface.
 * Getters read straight from the wrapped object. Most setters instead compare the current and
 * requested values and, only when they differ, pass ConceptLogger a setter lambda together with
 * the owning concept, the wrapped source, a resource caption and both values. The constructor must
 * store the wrapped object before anything else, because the subscriptions and the identifier read
 * from it. The members in the last region hand out that one wrapped instance under different
 * wrapper interfaces, so base-class code and this class always work on the same object.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using AscEnumObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;
using AscEnumObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using AscEnumMemberType = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет свойство концепции
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ConceptPropertySource : ContractPropertySource, IConceptPropertySource
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ConceptPropertySource(Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource wrapperConceptPropertySource, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperConceptPropertySource, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because every later step in the constructor, and every property of
            // the class, dereferences WrapperConceptPropertySource.
            WrapperConceptPropertySource = wrapperConceptPropertySource;
            // Subscribes the main property subscriber to the wrapped source itself, before its
            // optional default value property.
            MainPropertySubscriber.SubscribeTo(WrapperConceptPropertySource);
            // The default value property may be absent; without this check SubscribeTo would be
            // handed null.
            if (WrapperConceptPropertySource.DefaultPropertyValueProperty != null)
                MainPropertySubscriber.SubscribeTo(WrapperConceptPropertySource.DefaultPropertyValueProperty);
            // The enum member is looked up by name at run time. If ObjectType has no member with
            // exactly this name, TryParse returns false and Identifier keeps whatever value it
            // already had.
            if (Enum.TryParse<AscEnumObjectType>("ConceptPropertySource", out var objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperConceptPropertySource.ObjectId);
        }

        /// <summary>
        /// Регистратор для работы с концепциями (для добавления данных в ЖСС)
        /// </summary>
        private ConceptLogger ConceptLogger => Registry.EventLoggersSource.ConceptLogger;

        /// <inheritdoc />
        public override AscEnumObjectStorageType WrapperStorageType => WrapperConceptPropertySource.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperConceptPropertySource.WriteAccess;

        /// <summary>
        /// Внутренний экземпляр обертки
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource WrapperConceptPropertySource { get; }

        #region ContractPropertySource
        /// <summary>
        /// Hand-written override. The getter reads the wrapped flag; the setter routes changes
        /// through ConceptLogger instead of writing the flag directly.
        /// </summary>
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsMandatory
        {
            get => WrapperConceptPropertySource.IsMandatory;

            set
            {
                // Read through this class's own getter, so the comparison is against the live
                // state of the wrapped object.
                var oldValue = IsMandatory;
                // Equal values skip the logger call entirely; for example, setting true when the
                // flag is already true does nothing. Otherwise the lambda, which ignores its
                // second argument, assigns newValue to the property source the logger passes in.
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsMandatory = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.IsMandatory, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsHidden
        {
            get => WrapperConceptPropertySource.IsHidden;

            set
            {
                // Same compare-then-log pattern as IsMandatory, captioned with
                // StringResources.IsHidden.
                var oldValue = IsHidden;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsHidden = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.IsHidden, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsSpecial
        {
            get => WrapperConceptPropertySource.IsSpecial;

            set
            {
                // The caption passed for this flag is StringResources.Slide.
                var oldValue = IsSpecial;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsSpecial = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.Slide, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsUnique
        {
            get => WrapperConceptPropertySource.IsUnique;

            set
            {
                // The old value is taken before the call so the logger receives both the previous
                // and the requested value.
                var oldValue = IsUnique;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsUnique = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.IsUnique, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsIndexable
        {
            get => WrapperConceptPropertySource.IsIndexable;

            set
            {
                // Unchanged values never reach ConceptLogger.
                var oldValue = IsIndexable;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsIndexable = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.IsIndexable, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsDefaultIfEmpty
        {
            get => WrapperConceptPropertySource.IsDefaultIfEmpty;

            set
            {
                // The setter lambda is the only place that writes IsDefaultIfEmpty to the wrapped
                // object.
                var oldValue = IsDefaultIfEmpty;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsDefaultIfEmpty = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.IsDefaultIfEmpty, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsDynamic
        {
            get => WrapperConceptPropertySource.IsDynamic;

            set
            {
                // The caption passed for this flag is StringResources.Additional.
                var oldValue = IsDynamic;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsDynamic = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.Additional, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override IMeasureUnit DefaultMeasureUnit
        {
            // Every read asks the factory for a measure unit object built from the wrapped
            // contract property source's current unit.
            get => Registry.Factory.CreateMeasureUnit(WrapperContractPropertySource.DefaultMeasureUnit);

            set
            {
                // The old value comes from the getter, so it is a factory-built object like the
                // one the getter returns.
                var oldValue = DefaultMeasureUnit;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing(
                        (conceptPropertySource, _, newValue) =>
                        {
                            // The check sits inside the lambda, so it runs only when the logger
                            // invokes the setter, not when the property is assigned. A contract
                            // whose storage type is Permanent makes the change throw
                            // ChangePermanentObjectException. The cast requires the contract to
                            // implement IStoreable.
                            if (((IStoreable) WrapperContractPropertySource.Contract).StorageType == CoreObjectStorageType.Permanent)
                                throw new ChangePermanentObjectException();
                            // Passing null clears the default unit, because the null-conditional
                            // operator yields null instead of reading WrapperMeasureUnit.
                            conceptPropertySource.DefaultMeasureUnit = newValue?.WrapperMeasureUnit;
                        }, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.DefaultMeasureUnit,
                        oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsDisplayedForSelection
        {
            get => WrapperConceptPropertySource.IsDisplayedForSelection;

            set
            {
                // Compare-then-log pattern, captioned with StringResources.DisplayedForSelection.
                var oldValue = IsDisplayedForSelection;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsDisplayedForSelection = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.DisplayedForSelection, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsSetBeforeApplying
        {
            get => WrapperConceptPropertySource.IsSetBeforeApplying;

            set
            {
                // Compare-then-log pattern, captioned with StringResources.SetBeforeApplying.
                var oldValue = IsSetBeforeApplying;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsSetBeforeApplying = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.SetBeforeApplying, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsUsedInModelFamiliesDefault
        {
            get => WrapperConceptPropertySource.IsUsedInModelFamiliesDefault;

            set
            {
                // Compare-then-log pattern, captioned with
                // StringResources.UsedInModelFamiliesDefault.
                var oldValue = IsUsedInModelFamiliesDefault;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsUsedInModelFamiliesDefault = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.UsedInModelFamiliesDefault, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsReadOnly
        {
            get => WrapperConceptPropertySource.IsReadOnly;

            set
            {
                // Compare-then-log pattern. The caption passed is StringResources.DisallowChanges.
                var oldValue = IsReadOnly;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsReadOnly = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.DisallowChanges, oldValue, value);
            }
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override bool IsNameManuallySet
        {
            get => WrapperConceptPropertySource.IsNameManuallySet;

            set
            {
                // Compare-then-log pattern, captioned with StringResources.NameManuallySet.
                var oldValue = IsNameManuallySet;
                if (oldValue != value)
                    ConceptLogger.LogConceptPropertySourcePropertyEditing((conceptPropertySource, _, newValue) => conceptPropertySource.IsNameManuallySet = newValue, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.NameManuallySet, oldValue, value);
            }
        }

        /// <summary>
        /// Each read recomputes the statistic with every option set to All. It casts the result to
        /// CustomStatistic, converts each item through the factory, and returns a new list.
        /// Repeated reads therefore repeat the whole computation.
        /// </summary>
        public IReadOnlyList<Interfaces.IStatisticItem> Statistic => ((CustomStatistic) WrapperConceptPropertySource.GetStatistic(StatisticOptions.All, Wrapper.Properties.Extensions.Model.Concepts.Customizing.ConceptPropertySourceDeleteStatisticOptions.All, Registry.PropertiesModelRegistry)).Items.Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

        /// <summary>
        /// Stores a link between two linkable items for this property source. It unwraps both items
        /// and hands them to the link definition end of the underlying property source.
        /// </summary>
        public void AssignLinkedProperty(ILinkable otherEndLinkableItem, ILinkable thisEndLinkableItem)
        {
            // Obtained from the factory on each call and passed through, so the link definition
            // end can check link scopes with it.
            var checkLinkScopes = Registry.Factory.GetCheckLinkScopesFunc();
            // Argument order matters: this end comes first, then the other end, then the wrapped
            // concept property source as the owner.
            WrapperContractPropertySource.PropertySource.LinkDefinitionEnd.SetLinkedPropertyElement(thisEndLinkableItem.WrapperLinkable, otherEndLinkableItem.WrapperLinkable, WrapperConceptPropertySource, checkLinkScopes);
        }

        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public override void SetDisplayName(string newDisplayName)
        {
            // WrapperFormulaTargetQualifier is the same wrapped instance, so this reads the
            // current display name of this property source.
            var oldValue = WrapperFormulaTargetQualifier.DisplayName;
            // Ordinal string inequality decides whether anything happens. A name that differs only
            // in letter case still counts as a change.
            if (oldValue != newDisplayName)
                ConceptLogger.LogConceptPropertySourcePropertyEditing(
                (conceptPropertySource, _, newValue) =>
                {
                    // As with DefaultMeasureUnit, renaming is refused at the time the logger
                    // applies it if the contract is stored as Permanent.
                    if (((IStoreable) WrapperContractPropertySource.Contract).StorageType == CoreObjectStorageType.Permanent)
                        throw new ChangePermanentObjectException();
                    conceptPropertySource.SetDisplayName(newValue);
                }, WrapperConceptPropertySource.Concept, WrapperConceptPropertySource, StringResources.Name, oldValue, newDisplayName);
        }

        #endregion

        /// <inheritdoc cref="IInheritable.IsInherited"/>
        [MetaMemberType(AscEnumMemberType.DerivedAttribute)]
        public bool IsInherited => WrapperConceptPropertySource.IsInherited;

        /// <inheritdoc cref="IConceptPropertySource.Concept" />
        [MetaMemberType(AscEnumMemberType.RoleDefault)]
        public IConcept Concept => Registry.Factory.Create(WrapperConceptPropertySource.Concept) as IConcept;

        #region Внутренние члены, необходимые для поддержки сопоставимости

        /// <summary>
        /// Each member of this region returns the same WrapperConceptPropertySource reference,
        /// typed as the interface that base-class or shared code expects.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Contracts.IContractPropertySource WrapperContractPropertySource => WrapperConceptPropertySource;

        /// <summary>
        /// Same wrapped instance, typed as a single property value owner.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner => WrapperConceptPropertySource;

        /// <summary>
        /// Same wrapped instance, typed as a property value owner.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperConceptPropertySource;

        /// <summary>
        /// Same wrapped instance, typed as a property qualifier.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperConceptPropertySource;

        /// <summary>
        /// Same wrapped instance, typed as an absolute codeable API object.
        /// </summary>
        public Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperConceptPropertySource;

        /// <summary>
        /// SetDisplayName reads the current name through this view.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier WrapperFormulaTargetQualifier => WrapperConceptPropertySource;

        /// <summary>
        /// Same wrapped instance, typed as a search condition target qualifier.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Search.ISearchConditionTargetQualifier WrapperSearchConditionTargetQualifier => WrapperConceptPropertySource;

        /// <summary>
        /// Calls the wrapped object directly. Unlike SetDisplayName, it makes no equality check, no
        /// permanent-storage check and no ConceptLogger call.
        /// </summary>
        public void SetDisplayNameIncludingInheritors(string newDisplayName) => WrapperConceptPropertySource.SetDisplayNameIncludingInheritors(newDisplayName);

        /// <summary>
        /// Null-safe: it returns false when the wrapped object is null, and otherwise returns its
        /// IsAlive value.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperConceptPropertySource?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base class signs its part first; the wrapped concept property source is then
            // signed, which is skipped if the instance is null.
            base.WrapperSignAllDerived();

            WrapperConceptPropertySource?.SignAllDerived();
        }
        #endregion
    }
}
