/*
 * Exposes a hierarchical table-settings object from the wrapper layer through
 * IHierarchicalTableSettings, keeping no state of its own beyond the wrapper reference. The
 * constructor stores the wrapper, subscribes to it at low priority and then sets an identifier.
 * After that, every read and write of IsOverridden and Inherit goes straight to the wrapper. The
 * two role properties turn wrapper references into interface objects through the registry factory
 * on each access. Liveness depends on the structure item that owns the settings, and signing runs
 * the base class first and then the wrapper.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Measurements;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Props = Welletec.Polynom.Wrapper.Properties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Иерархический набор настроек таблицы
    /// </summary>
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal class HierarchicalTableSettings : TableSettings, IHierarchicalTableSettings
    {
        /// <summary>
        /// Конструктор класса HierarchicalTableSettings.
        /// </summary>
        /// <param name="wrapperHierarchicalTableSettings">Wrapper HierarchicalTableSettings.</param>
        /// <param name="registry">Fullmdm registry.</param>
        /// <param name="subscriptionsManager">Subscriptions Manager.</param>
        public HierarchicalTableSettings(Props.Extensions.Model.Ownership.Table.IHierarchicalTableSettings wrapperHierarchicalTableSettings, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperHierarchicalTableSettings, registry, subscriptionsManager, objectIdMapper)
        {
            // Stored first because the subscription and the identifier steps below both read this
            // property.
            this.WrapperHierarchicalTableSettings = wrapperHierarchicalTableSettings;
            this.MainPropertySubscriber.SubscribeTo(this.WrapperHierarchicalTableSettings, new SubscriptionInfo(SubscriptionPriority.Low));
            // nameof yields the literal "HierarchicalTableSettings", and this TryParse overload is
            // case-sensitive. The identifier is therefore assigned only when ObjectType has a
            // member spelled exactly that way; otherwise it is not assigned here.
            if (Enum.TryParse(nameof(HierarchicalTableSettings), out ObjectType objectType))
            {
                // ObjectId is read from the wrapper, so the wrapper has to be non-null whenever
                // the name resolves.
                this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperHierarchicalTableSettings.ObjectId);
            }
        }

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => this.WrapperHierarchicalTableSettings.WriteAccess;

        /// <summary>
        /// Wrapper-объект настроек таблицы.
        /// </summary>
        public Props.Extensions.Model.Ownership.Table.IHierarchicalTableSettings WrapperHierarchicalTableSettings { get; }

        /// <summary>
        /// Возвращает или задает признак переопределения настроек у потомка.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsOverridden
        {
            get
            {
                return this.WrapperHierarchicalTableSettings.IsOverridden;
            }

            set
            {
                this.WrapperHierarchicalTableSettings.IsOverridden = value;
            }
        }

        /// <summary>
        /// Возвращает или задает признак наследования настроек от предка.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool Inherit
        {
            get
            {
                return this.WrapperHierarchicalTableSettings.Inherit;
            }

            set
            {
                this.WrapperHierarchicalTableSettings.Inherit = value;
            }
        }

        /// <summary>
        /// Возвращает или задает объект структуры, содержащий данный набор настроек.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IStructureItemWithTableSettings StructureItem
        {
            get
            {
                // A new factory result is requested on every read. The as cast yields null, rather
                // than throwing, when the created object does not implement
                // IStructureItemWithTableSettings.
                return this.Registry.Factory.Create(this.WrapperHierarchicalTableSettings.StructureItem) as IStructureItemWithTableSettings;
            }
        }

        /// <summary>
        /// Возвращает объект, от которого унаследован данный набор настроек.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IStructureItemWithTableSettings InheritedFrom
        {
            get
            {
                // Same conversion as StructureItem, applied to the ancestor reference, so callers
                // should be ready for null for the same cast reason.
                return this.Registry.Factory.Create(this.WrapperHierarchicalTableSettings.InheritedFrom) as IStructureItemWithTableSettings;
            }
        }

        /// <inheritdoc/>
        public Props.Extensions.Model.Ownership.Table.ITableSettingsBase WrapperTableSettings => this.WrapperHierarchicalTableSettings;

        /// <summary>
        /// <see cref="IEntity.WrapperIsAlive"/>
        /// </summary>
        public override bool WrapperIsAlive()
        {
            var item = this.WrapperHierarchicalTableSettings;
            // A missing wrapper is reported as dead instead of failing in the check below.
            if (item == null)
            {
                return false;
            }

            // Liveness follows the owning structure item, not the settings object itself. A null
            // StructureItem gives null, and null == true is false, so the result is false.
            return item.StructureItem?.IsAlive == true;
        }

        /// <summary>
        /// Рекурсивно регистрирует дочерние сущности в IFullMdmRegistry.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // Base signing runs first, then the wrapper's own. The null-conditional call makes the
            // second step a no-op when no wrapper is held.
            base.WrapperSignAllDerived();
            this.WrapperHierarchicalTableSettings?.SignAllDerived();
        }
    }
}
