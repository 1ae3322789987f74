/*
 * Abstract API base for search conditions that wraps a wrapper-layer custom condition. The
 * constructor stores the condition, subscribes the main property subscriber to it, and sets the
 * identifier from the parsed object type and the condition's id. Enabled, Id, write access and
 * storage type read through to the wrapped condition, and Delete and Contains forward to it.
 * Enumeration and collection of matching property owners go through the registry's
 * property-owner-scope registry, with the wrapped condition acting as the scope. The liveness and
 * derived-signing overrides tolerate a null wrapped condition.
 */
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract partial class Condition : ApiObject, ICondition
    {
        public Condition(ICustomCondition wrapperCondition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperCondition = wrapperCondition;
            MainPropertySubscriber.SubscribeTo(WrapperCondition,
                new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.OnlyChanges);

            // When parsing fails, TryParse returns false and Identifier is left unassigned by this
            // constructor.
            if (System.Enum.TryParse("Condition", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperCondition.ObjectId);
            }
        }

        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => WrapperCondition.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperCondition.WriteAccess;

        /// <inheritdoc />
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // The wrapped condition is passed as the scope, so the results follow its current
            // criteria and Enabled state as the registry evaluates them.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperCondition);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Unlike GetEnumerable and ToCollection, this passes the API object itself rather than
            // the wrapped condition.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        /// <inheritdoc />
        public virtual void Delete()
        {
            // This is virtual so that derived condition types can extend deletion, and it acts
            // directly on the wrapped object.
            WrapperCondition.Delete();
        }

        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Attribute)]
        public bool Enabled
        {
            get { return WrapperCondition.Enabled; }
            set { WrapperCondition.Enabled = value; }
        }

        /// <summary>
        /// This is read on every access, so it always reflects the wrapped condition's current id.
        /// </summary>
        public System.Guid Id => WrapperCondition.Id;

        public ICustomCondition WrapperCondition { get; }

        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperCondition;

        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperCondition;

        public bool Contains(IPropertyOwner propertyOwner)
        {
            // A null owner is forwarded as null, so the result then depends on the wrapped
            // condition's Contains.
            return WrapperCondition.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperCondition);
        }

        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // A null wrapped condition counts as not alive, just as an IsAlive value of false
            // does.
            return WrapperCondition?.IsAlive ?? false;
        }

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // The base signing runs first, then the wrapped condition's own signing, which is
            // skipped when that condition is null.
            base.WrapperSignAllDerived();
            WrapperCondition?.SignAllDerived();
        }
    }
}
