/*
 * Wraps a lower-level reference right: the constructor stores it, subscribes the base property
 * subscriber to it and sets an identifier when ObjectType parses from "ReferenceRight". Subject is
 * built through the registry's factory on each read.
 */
using System.Linq.Expressions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Models;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using StringResources = Welletec.Polynom.Wrapper.FullMdm.Resources.StringResources;
using Catalogization = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using EXTRA = Welletec.Polynom.Wrapper.FullMdm.Extra;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary> Право справочника. </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ReferenceRight: ApiObject, IReferenceRight
    {
        /// <summary> Идентификатор объекта</summary>
        public System.Guid Id => WrapperReferenceRight.Id;

        /// <summary> Предоставлено поставщику правом доступа</summary>
        public ISecurityAccessSubject Subject
        {
            get
            { 
                // No caching: each read builds the subject through the factory, and the as-cast
                // yields null if the result is not an ISecurityAccessSubject.
                return Registry.Factory.Create(WrapperReferenceRight.Subject) as ISecurityAccessSubject;
            }
        }

        /// <summary> Обертка над IReferenceRight</summary>
        public  Catalogization.Security.IReferenceRight WrapperReferenceRight { get; }

        /// <inheritdoc />
        public ReferenceRight(Catalogization.Security.IReferenceRight wrapperReferenceRight, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            #region Define Code

            // Assigned first, because the subscription and identifier steps below read
            // WrapperReferenceRight.
            WrapperReferenceRight = wrapperReferenceRight;

            // Subscribes the base class's MainPropertySubscriber to the wrapped right at
            // PERSISTENCE_2 priority in PublisherIncluded mode.
            MainPropertySubscriber.SubscribeTo(WrapperReferenceRight, new SubscriptionInfo(SubscriptionPriority.PERSISTENCE_2), SubscriptionMode.PublisherIncluded);

            // Identifier is set only if ObjectType has a member named ReferenceRight; if parsing
            // fails, this constructor leaves it unset.
            if (Enum.TryParse("ReferenceRight", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperReferenceRight.ObjectId);

            #endregion
        }

        /// <summary> Обертка над IStoreable</summary>
        public override ObjectStorageType WrapperStorageType 
            => EnumConverter.ToObjectStorageType(WrapperReferenceRight.StorageType);

        /// <summary> Обертка над IStoreable</summary>
        public override bool WrapperWriteAccess 
            => WrapperReferenceRight.WriteAccess;

        /// <summary> Обертка над IObject</summary>
        public override bool WrapperIsAlive()
            => (WrapperReferenceRight as IAbleToDie)?.IsAlive ?? default;

        /// <summary> Подписка всех на изменения всего служащих</summary>
        public override void WrapperSignAllDerived()
        {
            // The base step runs first, then the wrapped right's own SignAllDerived when it is an
            // IModelObject; otherwise only the base step runs.
            base.WrapperSignAllDerived();
            (WrapperReferenceRight as IModelObject)?.SignAllDerived();
        }
    }
}
