/*
 * Abstract wrapper over a lower-level comparing condition. Its constructor subscribes to the
 * condition and builds the identifier from it. Each read of ComparingConditionDefinition or
 * ComparingConditionDefinitionEnd asks Registry.Factory for a wrapper around the related
 * lower-level object. The result is cast with as, so it is null when the factory returns some
 * other type. IsEnabled reads from and writes to the wrapped condition, and this class keeps no
 * copy of its own.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Условие сравнения <exception cref="T:Welletec.Polynom.Wrapper.FullMdm.Classes.ComparingCondition"></exception>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class ComparingCondition : ApiObject, Interfaces.IComparingCondition
    {
        #region Constructors
        /// <summary>
        /// Unlike the property wrappers, the base constructor here gets only the services, in the
        /// order subscriptions, id mapper, registry. The wrapped condition is kept only in this
        /// class.
        /// </summary>
        public ComparingCondition(IComparingCondition wrapperComparingCondition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // This is set before subscribing and building the identifier, because both of those
            // read it.
            WrapperComparingCondition = wrapperComparingCondition;
            // Subscribes at medium priority so that changes to the wrapped condition reach this
            // wrapper.
            MainPropertySubscriber.SubscribeTo(WrapperComparingCondition, new SubscriptionInfo(SubscriptionPriority.Medium));

            // The parse goes by the member's name as text. If it fails, Identifier stays as the
            // base constructor left it.
            if (Enum.TryParse("ComparingCondition", out ObjectType type))
            {
                // The identifier takes its id from the wrapped condition's ObjectId.
                Identifier = new(type, WrapperComparingCondition.ObjectId);
            }
        }
        #endregion
        #region Overrides
        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => WrapperComparingCondition.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperComparingCondition.WriteAccess;
        #endregion
        #region Properties

        /// <summary>
        /// Определение условия сравнения
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public Interfaces.IComparingConditionDefinition ComparingConditionDefinition => Registry.Factory.Create(WrapperComparingCondition.ComparingConditionDefinition) as Interfaces.IComparingConditionDefinition;

        /// <summary>
        /// Определение конца условия сравнения
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public Interfaces.IComparingConditionDefinitionEnd ComparingConditionDefinitionEnd => Registry.Factory.Create(WrapperComparingCondition.ComparingConditionDefinitionEnd) as Interfaces.IComparingConditionDefinitionEnd;

        /// <summary>
        /// Является только для чтения (только на клиенте)
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsEnabled
        {
            // Read live from the wrapped condition on every access.
            get { return WrapperComparingCondition.IsEnabled; }
            // Writes straight through to the wrapped condition, so the change is visible to
            // anything else that holds that condition.
            set { WrapperComparingCondition.IsEnabled = value; }
        }

        /// <summary>
        /// Является обязательной на клиенте
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsMandatory => WrapperComparingCondition.IsMandatory;

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name => WrapperComparingCondition.Name;

        #endregion
        #region Implementation of IComparingCondition

        /// <inheritdoc cref="IComparingCondition.WrapperComparingCondition" />
        public IComparingCondition WrapperComparingCondition { get; }

        /// <inheritdoc cref="IAbleToHaveName.WrapperAbleToHaveName" />
        public IAbleToHaveName WrapperAbleToHaveName => (IAbleToHaveName)WrapperComparingCondition;

        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // An as-cast is used, so a wrapped condition that is not an IAbleToDie reports false
            // instead of throwing.
            return (WrapperComparingCondition as IAbleToDie)?.IsAlive ?? false;
        }

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // Base signing comes first. The wrapped condition is signed only if it implements
            // IModelObject.
            base.WrapperSignAllDerived();
            (WrapperComparingCondition as IModelObject)?.SignAllDerived();
        }
        #endregion
    }
}
