/*
 * Adapts one underlying concept object (WrapperConcept) to the FullMdm API's IConcept contract.
 * The constructor stores the wrapped concept, subscribes to it and builds the API identifier.
 * Every member then forwards to that wrapped object. Wrapped results come back as API objects
 * through Registry.Factory, and API arguments are unwrapped through their Wrapper* properties.
 * Edits, creations and deletions run inside ConceptLogger calls, which receive the actual change
 * as a delegate. Collection properties are built lazily and cached in soft references, and the
 * same wrapped instance is also exposed under several interface-typed Wrapper* properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

using E = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

    using Welletec.Polynom.Wrapper.FullMdm.Enums;

    /// <summary> 
    /// Концепт 
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Concept : ApiObject,
        IConcept
    {
        public Concept(E.IConcept wrapperConcept, IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned before the subscription and identifier below, because both read
            // WrapperConcept.
            WrapperConcept = wrapperConcept;

            // Subscribes the main property subscriber to the wrapped concept with
            // NotifiersGraphics priority and the default mode.
            MainPropertySubscriber.SubscribeTo(WrapperConcept, new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.NotifiersGraphics), Welletec.Polynom.Common.Subscriptions.SubscriptionMode.Default);

            // Turns the name of ObjectType.Concept back into its enum value; Identifier is
            // assigned only if that parse succeeds, and it pairs that value with the wrapped
            // object's ObjectId.
            if (Enum.TryParse(nameof(ObjectType.Concept), out ObjectType enumResult))
            {
                Identifier = new ApiObjectIdentifier(enumResult, WrapperConcept.ObjectId);
            }
        }

        /// <summary>
        /// Read from the registry's event logger source on every access rather than stored in a
        /// field.
        /// </summary>
        private ConceptLogger ConceptLogger => Registry.EventLoggersSource.ConceptLogger;

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperConcept).StorageType.ToObjectStorageType();

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => ((IStoreable)WrapperConcept).WriteAccess;

        /// <inheritdoc/>
        public E.IConcept WrapperConcept { get; }

        #region Implementation of IAbleToHaveChangeableName


        /// <summary>
        /// Имя
        /// </summary>
        public string Name
        {
            // Reads straight from the wrapped concept; no value is cached here.
            get => WrapperConcept.Name;
            set
            {
                // The current value is captured before the change so it can be handed to the
                // logger as the old value.
                string oldValue = Name;
                string newValue = value;
                // Uses ordinary string equality, so assigning the same text is a no-op with no log
                // entry. For example, setting "Pump" when the name is already "Pump" skips the
                // logger, while "pump" proceeds.
                if (oldValue != newValue)
                {
                    // The assignment itself lives in the lambda passed to the logger, together
                    // with the wrapped concept, the resource label and both values, so the wrapped
                    // Name is changed only through this logging call.
                    ConceptLogger.LogPropertyEditing((concept, _, newValue) =>
                    {
                        concept.Name = newValue;
                    }, WrapperConcept, StringResources.Name, oldValue, newValue);
                };
            }
        }
        #endregion

        #region Implementation of ICodeableApiObject

        /// <summary>
        /// Код
        /// </summary>
        public string Code
        {
            get => WrapperConcept.Code;
            set
            {
                // Captured first so the logger receives both the old and the new code.
                string oldValue = Code;
                string newValue = value;
                // Identical code text is a no-op; any difference, including case, goes through the
                // logger.
                if (oldValue != newValue)
                {
                    // As with Name, the assignment is the delegate given to LogPropertyEditing,
                    // labelled with the Code resource string.
                    ConceptLogger.LogPropertyEditing((concept, _, newValue) =>
                    {
                        concept.Code = newValue;
                    }, WrapperConcept, StringResources.Code, oldValue, newValue);
                };
            }
        }
        #endregion

        #region Implementation of IAbleToHaveDescription

        /// <summary>
        /// Описание
        /// </summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperConcept.Description;
            set
            {
                string oldValue = Description;
                string newValue = value;
                // Plain string comparison of the RTF text; an unchanged document produces no log
                // call.
                if (oldValue != newValue)
                {
                    // Uses the WithoutValues variant of the logger for this RTF-flagged property,
                    // while still handing it the old and new text.
                    ConceptLogger.LogPropertyEditingWithoutValues((concept, _, newValue) =>
                    {
                        concept.Description = newValue;
                    }, WrapperConcept, StringResources.Description, oldValue, newValue);

                    WrapperConcept.Description = value;
                }
            }
        }
        #endregion
        #region Implementation of IConcept

        /// <inheritdoc/>
        public IConceptPropertySource GetConceptPropertySource(string propDefCode)
        {
            // A null or empty code returns null without querying the wrapped concept.
            if (string.IsNullOrEmpty(propDefCode)) return null;
            var wrapperValue = WrapperConcept.GetConceptPropertySource(propDefCode);
            // The factory result is cast with as, so a null is returned when the created object is
            // not an IConceptPropertySource.
            return Registry.Factory.Create(wrapperValue) as IConceptPropertySource;
        }

        #endregion

        #region Implementation of IContract

        /// <inheritdoc/>
        public IPropertySource GetPropertySource(string propDefCode)
        {
            // Null or empty codes short-circuit to null before any lookup.
            if (string.IsNullOrEmpty(propDefCode)) return null;
            var wrapperValue = WrapperConcept.GetPropertySource(propDefCode);
            // Wraps the found source; the as cast yields null when the factory object is not an
            // IPropertySource.
            return Registry.Factory.Create(wrapperValue) as IPropertySource;
        }

        #endregion

        #region Implementation of IConcept

        /// <inheritdoc/>
        public IConceptPropertySource GetConceptPropertySource(IPropertyDefinition propertyDefinition)
        {
            // A null definition returns null instead of being unwrapped.
            if (propertyDefinition == null) return null;
            // The wrapped concept can return several sources for one definition; only the first
            // one whose IsLinked is false is taken. For example, with a linked source followed by
            // an unlinked one, the second is returned.
            var wrapperValue = WrapperConcept.GetConceptPropertySources(propertyDefinition.WrapperPropertyDefinition).FirstOrDefault(source => !source.IsLinked);
            // Returns null when there are no sources or when all of them are linked.
            if (wrapperValue == null) return null;
            return Registry.Factory.CreateConceptPropertySource(wrapperValue);
        }
        #endregion

        #region Implementation of IConcept

        /// <inheritdoc/>
        public IConcept CreateSubConcept(string name, string code = null, string description = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // Returns null when there is no wrapped concept to create under.
            if (WrapperConcept == null) return null;
            // The creation runs inside LogCreating, and the value returned by the delegate becomes
            // wrapperValue.
            var wrapperValue = ConceptLogger.LogCreating(() =>
            {
                // HasId decides the overload: with an id, the sub-concept is created with that
                // Guid; otherwise the wrapped concept's name-and-code overload is used.
                E.IConcept value = id.HasId() ? WrapperConcept.CreateSubConcept(id.Value, name, code) : WrapperConcept.CreateSubConcept(name, code);
                // The description is set after creation and only when it is not null, so an empty
                // string is still written while null leaves the default.
                if (description != null) value.Description = description;
                return value;
            });
            // The new wrapped sub-concept is returned through the factory's concept-specific
            // creator.
            return Registry.Factory.CreateConcept(wrapperValue);
        }

        #endregion

        #region Implementation of IConcept

        /// <inheritdoc cref="IConcept.Statistic"/>

        public IReadOnlyList<IStatisticItem> Statistic => ((CustomStatistic)E.Statistic.ConceptDeleteStatisticExtensions.GetStatistic(WrapperConcept, StatisticOptions.ExcludeBrokenRelations, Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator, Registry.PropertiesModelRegistry.CommonModelRegistry)).Items.Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();
        #endregion

        #region Implementation of IContract

        /// <inheritdoc/>
        public bool CanCreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd)
        {
            // Both arguments are dereferenced without null checks, so both must be non-null. The
            // wrapped call takes the link end first and the definition second, the reverse of this
            // method's order.
            return WrapperConcept.CanCreatePropertySource(linkDefinitionEnd.WrapperLinkDefinitionEnd, definition.WrapperPropertyDefinition);
        }

        /// <inheritdoc/>
        public IPropertySource CreatePropertySource(IPropertyDefinition definition, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // WrapperContract is the wrapped concept itself, so this throws when there is no
            // wrapped concept or when it has temporary storage.
            if (WrapperContract == null || WrapperContract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Temporary) throw new Exception();

            // The creation runs inside LogAddingPropertySource with the contract; the delegate
            // ignores its parameter. A null definition is passed on as null rather than rejected
            // here.
            var wrapperValue = ConceptLogger.LogAddingPropertySource(_ => WrapperContract.CreatePropertySource(definition?.WrapperPropertyDefinition), WrapperContract);
            // The wrapped source returned through the logger is converted to its API counterpart.
            return Registry.Factory.CreatePropertySource(wrapperValue);
        }
        #endregion

        #region Implementation of IContract

        /// <inheritdoc/>
        public IPropertySource CreatePropertySource(IPropertyDefinition definition, ILinkDefinitionEnd linkDefinitionEnd, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // Applies the same guard as the single-definition overload: a missing or temporary
            // contract throws before anything is logged.
            if (WrapperContract == null || WrapperContract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Temporary) throw new Exception();

            // Either argument may be null; the null-conditional access hands null to the wrapped
            // CreatePropertySource, which receives the link end before the definition.
            var wrapperValue = ConceptLogger.LogAddingPropertySource(_ => WrapperContract.CreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, definition?.WrapperPropertyDefinition), WrapperContract);
            return Registry.Factory.CreatePropertySource(wrapperValue);
        }
        #endregion

        #region Implementation of IContract

        /// <inheritdoc/>
        public IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // Rejects a missing or temporary contract before logging, like the other creation
            // overloads.
            if (WrapperContract == null || WrapperContract.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Temporary) throw new Exception();

            // Creates a source bound through a link end to an existing concept property source,
            // unwrapping both arguments null-safely.
            var wrapperValue = ConceptLogger.LogAddingPropertySource(_ => WrapperContract.CreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, linkedConceptPropertySource?.WrapperConceptPropertySource), WrapperContract);
            return Registry.Factory.CreatePropertySource(wrapperValue);
        }
        #endregion

        #region Implementation of IPropertyOwnerScope

        /// <inheritdoc/>
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // Enumeration is delegated to the registry, using the wrapped concept as the scope.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperConcept);
        }

        /// <inheritdoc/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
            where T : class, IPropertyOwner
        {
            // Passes this API object, not the wrapped concept, to the registry together with the
            // simplify flag.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        /// <inheritdoc/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope) => throw new NotImplementedException();

        /// <inheritdoc/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope) => throw new NotImplementedException();

        /// <inheritdoc/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Union(IPropertyOwnerScope scope) => throw new NotImplementedException();

        /// <inheritdoc/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options) => throw new NotImplementedException();

        #endregion

        #region Implementation of IDeleteableApiObject

        /// <inheritdoc cref="IDeleteableApiObject.Delete()" />
        public void Delete() => ConceptLogger.LogDeleting(() => WrapperConcept.Delete(), WrapperConcept);

        #endregion

        #region Implementation of IContract

        /// <inheritdoc cref="IContract.DeletePropertySource(IPropertySource)"/>
        public bool DeletePropertySource(IPropertySource propertySource)
        {
            // Captured by the closure below, and stays false unless the delegate runs to the end.
            var result = false;
            ConceptLogger.LogRemovingPropertySource(source =>
            {
                // Checked inside the logged delegate, so a concept with temporary storage throws
                // from within the logger call instead of reaching the wrapped delete.
                if (WrapperConcept.StorageType == Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.Temporary)
                {
                    throw new Welletec.Polynom.Engine.Core.Exceptions.ChangePermanentObjectException();
                }
                // Only here does result get the wrapped concept's answer for the unwrapped source.
                result = WrapperConcept.DeletePropertySource(source);
            }, WrapperConcept, propertySource?.WrapperPropertySource);
            // Reports the value captured inside the delegate once the logger call returns.
            return result;
        }

        #endregion

        #region Implementation of IConcept

        /// <inheritdoc cref="IConcept.DeleteWithSubConcepts" />
        public void DeleteWithSubConcepts() => ConceptLogger.LogDeletingWithSubConcepts(() => WrapperConcept.DeleteWithSubConcepts(), WrapperConcept);

        #endregion
        #region Implementation of IContract

        /// <summary>
        /// A soft reference to the lazily built wrapper for the AllPropertySources collection. It
        /// is passed by ref to EnsureCollectionMember together with the wrapped collection, this
        /// owner and the member name, and the same pattern is used for every collection field
        /// below.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IPropertySource>> _allPropertySourcesMember;

        /// <inheritdoc cref="IContract.AllPropertySources" />
        public IModelCollection<IPropertySource> AllPropertySources => Registry.Factory.EnsureCollectionMember(ref _allPropertySourcesMember, WrapperConcept.AllPropertySources, this, "AllPropertySources").Collection;
        #endregion

        #region Implementation of IContract

        /// <summary>
        /// Cache for the ContractPropertySources collection member, filled on first access through
        /// EnsureCollectionMember.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IContractPropertySource>> _contractPropertySourcesMember;

        /// <inheritdoc cref="IContract.ContractPropertySources" />
        public IModelCollection<IContractPropertySource> ContractPropertySources => Registry.Factory.EnsureCollectionMember(ref _contractPropertySourcesMember, WrapperConcept.ContractPropertySources, this, "ContractPropertySources").Collection;
        #endregion

        #region Implementation of IContract

        /// <summary>
        /// Cache for the PropertySources collection member, which is distinct from the
        /// AllPropertySources cache above.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IPropertySource>> _propertySourcesMember;

        /// <inheritdoc cref="IContract.PropertySources" />
        public IModelCollection<IPropertySource> PropertySources => Registry.Factory.EnsureCollectionMember(ref _propertySourcesMember, WrapperConcept.PropertySources, this, "PropertySources").Collection;
        #endregion

        #region Implementation of IConcept

        /// <summary>
        /// Cache for the Appointers collection wrapper, keyed by the member name "Appointers".
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IConceptAppointer>> _appointersMember;

        /// <inheritdoc cref="IConcept.Appointers" />
        public IModelCollection<IConceptAppointer> Appointers => Registry.Factory.EnsureCollectionMember(ref _appointersMember, WrapperConcept.Appointers, this, "Appointers").Collection;
        #endregion

        #region Implementation of IScope

        /// <summary>
        /// Cache for the LinkDefinitionEnds collection member exposed for the link scope.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<ILinkDefinitionEnd>> _linkDefinitionEndsMember;

        /// <inheritdoc cref="ILinkScope.LinkDefinitionEnds" />
        public IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds => Registry.Factory.EnsureCollectionMember(ref _linkDefinitionEndsMember, WrapperConcept.LinkDefinitionEnds, this, "LinkDefinitionEnds").Collection;

        #endregion

        #region Implementation of IConcept

        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Role)]
        public IConcept SuperConcept => Registry.Factory.Create(WrapperConcept.SuperConcept) as IConcept;

        #endregion

        #region Implementation of IConcept

        /// <summary>
        /// Cache for the direct SubConcepts collection wrapper.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IConcept>> _subConceptsMember;

        /// <inheritdoc cref="IConcept.SubConcepts" />
        public IModelCollection<IConcept> SubConcepts => Registry.Factory.EnsureCollectionMember(ref _subConceptsMember, WrapperConcept.SubConcepts, this, "SubConcepts").Collection;

        #endregion

        #region Implementation of IConcept

        /// <summary>
        /// Cache for the ConceptPropertySources collection member of this concept.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IConceptPropertySource>> _conceptPropertySourcesMember;

        /// <inheritdoc cref="IConcept.ConceptPropertySources" />
        public IModelCollection<IConceptPropertySource> ConceptPropertySources => Registry.Factory.EnsureCollectionMember(ref _conceptPropertySourcesMember, WrapperConcept.ConceptPropertySources, this, "ConceptPropertySources").Collection;
        #endregion

        #region Implementation of IAbsoluteCodeableApiObject

        /// <inheritdoc cref="IAbsoluteCodeableApiObject.AbsoluteCode" />
        public string AbsoluteCode => WrapperConcept.AbsoluteCode;
        #endregion

        #region Implementation of IConcept

        /// <summary>
        /// Cache for the AllSuperConcepts collection wrapper.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IConcept>> _allSuperConceptsMember;

        /// <inheritdoc cref="IConcept.AllSuperConcepts" />
        public IModelCollection<IConcept> AllSuperConcepts => Registry.Factory.EnsureCollectionMember(ref _allSuperConceptsMember, WrapperConcept.AllSuperConcepts, this, "AllSuperConcepts").Collection;
        #endregion

        #region Implementation of IConcept

        /// <summary>
        /// Cache for the AllSubConcepts collection wrapper, kept apart from the direct SubConcepts
        /// cache.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IConcept>> _allSubConceptsMember;

        /// <inheritdoc cref="IConcept.AllSubConcepts" />
        public IModelCollection<IConcept> AllSubConcepts => Registry.Factory.EnsureCollectionMember(ref _allSubConceptsMember, WrapperConcept.AllSubConcepts, this, "AllSubConcepts").Collection;
        #endregion

        #region Implementation of IAbleToHaveId

        /// <inheritdoc cref="IAbleToHaveId.Id" />
        public Guid Id => WrapperConcept.Id;
        #endregion
        #region WrapperProperties

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract WrapperContract => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope => WrapperConcept;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperConcept;

        /// <inheritdoc/>
        public IDeleteable WrapperDeleteableApiObject => WrapperConcept;

        #endregion
        #region PolymorphMethods

        /// <inheritdoc cref="IPropertyOwnerScope.Contains(IPropertyOwner)" />
        public bool Contains(IPropertyOwner propertyOwner) => WrapperConcept.Contains(propertyOwner?.WrapperPropertyOwner);

        /// <inheritdoc cref="IContract.CanCreatePropertySource(IPropertyDefinition)" />
        public bool CanCreatePropertySource(IPropertyDefinition definition) => WrapperConcept.CanCreatePropertySource(definition?.WrapperPropertyDefinition);

        /// <inheritdoc cref="IContract.CanCreatePropertySource(ILinkDefinitionEnd, IConceptPropertySource)" />
        public bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource) => WrapperConcept.CanCreatePropertySource(linkDefinitionEnd?.WrapperLinkDefinitionEnd, linkedConceptPropertySource?.WrapperConceptPropertySource);

        /// <inheritdoc cref="IConcept.GetConceptPropertySource(IPropertySource)" />
        public IConceptPropertySource GetConceptPropertySource(IPropertySource propertySource)
        {
            // A null propertySource is passed on as null, and the factory result is cast with as,
            // so a mismatched type yields null.
            var wrapperValue = WrapperConcept.GetConceptPropertySource(propertySource?.WrapperPropertySource);
            return Registry.Factory.Create(wrapperValue) as IConceptPropertySource;
        }

        /// <inheritdoc cref="IContract.GetContractRealization(IPropertyOwner)" />
        public IContractRealization GetContractRealization(IPropertyOwner propertyOwner)
        {
            // Unwraps the owner null-safely and converts the wrapped realization through the
            // factory, with an as cast to IContractRealization.
            var wrapperValue = WrapperConcept.GetContractRealization(propertyOwner?.WrapperPropertyOwner);
            return Registry.Factory.Create(wrapperValue) as IContractRealization;
        }

        /// <inheritdoc cref="IConcept.IsKindOf(IConcept)" />
        public bool IsKindOf(IConcept otherConcept) => WrapperConcept.IsKindOf(otherConcept?.WrapperConcept);

        /// <inheritdoc cref="IConcept.GetAppointedConcept(IGroup)" />
        public IAppointedConcept GetAppointedConcept(IGroup group)
        {
            // Looks the appointed concept up by the unwrapped group; the result is cast with as to
            // IAppointedConcept.
            var wrapperValue = WrapperConcept.GetAppointedConcept(group?.WrapperGroup);
            return Registry.Factory.Create(wrapperValue) as IAppointedConcept;
        }

        /// <inheritdoc cref="IContract.GetContractPropertySource(IPropertySource)" />
        public IContractPropertySource GetContractPropertySource(IPropertySource propertySource)
        {
            // Unwraps the source, asks the wrapped concept for its contract-level source and casts
            // the factory result with as.
            var wrapperValue = WrapperConcept.GetContractPropertySource(propertySource?.WrapperPropertySource);
            return Registry.Factory.Create(wrapperValue) as IContractPropertySource;
        }

        /// <inheritdoc cref="IPropertyOwnerScope.ToCollection{T}()" />
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            // Collection building is delegated to the registry, with the wrapped concept as the
            // scope.
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperConcept);
        }

        #endregion

        #region BaseOverrides
        /// <summary>
        /// Reports false when the wrapped object does not implement IAbleToDie, because the
        /// fallback is default(bool).
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperConcept as IAbleToDie)?.IsAlive ?? default;

        /// <summary>
        /// The base class is signed first, and then the wrapped concept is signed too when it is an
        /// IModelObject.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            (WrapperConcept as IModelObject)?.SignAllDerived();
        }
        #endregion
    }
}
