/*
 * Wraps a lower-level reference security object. The rights collection is built once through the
 * factory, while the owning reference is wrapped anew on each read. Besides the usual subscription
 * and identifier set-up, the constructor creates a second subscriber on the data publisher of the
 * wrapped reference. When a RightChangedEvent or a matching member event arrives, it raises
 * PropertyChanged for CurrentUserCanEditReferenceStructure, a value read through from the wrapped
 * object and not stored here. Adding and removing rights is handed to the registry's async
 * operation registry with this wrapper and the subject.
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
    /// <summary> Роль полномочий. </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ReferenceSecurity: ApiObject, IReferenceSecurity
    {
        /// <summary>
        /// Null until Rights is first read.
        /// </summary>
        private ICollectionWrappingMember<IReferenceRight> _rightsMember;
        /// <summary> Предоставленные справочнику права</summary>
        public IModelCollection<IReferenceRight> Rights
        {
             // Built from WrapperReferenceSecurity.Rights on the first read and reused afterwards,
             // so every read returns the same Collection.
             get { return (_rightsMember ?? (_rightsMember = Registry.Factory.CreateCollectionMember<Catalogization.Security.IReferenceRight, IReferenceRight>(WrapperReferenceSecurity.Rights, this, nameof(Rights)))).Collection; }
        }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(MemberTypes.Role)]
        /// <summary> Справочник</summary>
        public IReference Reference
        {
            get
            { 
                // Wrapped through the factory on every read; null if the result is not an
                // IReference.
                return Registry.Factory.Create(WrapperReferenceSecurity.Reference) as IReference;
            }
        }
        
        /// <summary>
        /// Not cached: each read asks the wrapped object; the handler set up in the constructor
        /// raises PropertyChanged for this name.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(MemberTypes.DerivedAttribute)]
        /// <summary> Признак наличия права на изменение структуры справочника текущему пользователю</summary>
        public bool CurrentUserCanEditReferenceStructure => WrapperReferenceSecurity.CurrentUserCanEditReferenceStructure;

        /// <summary> Идентификатор объекта</summary>
        public System.Guid Id => WrapperReferenceSecurity.Id;

        /// <summary> Обертка над IReferenceSecurity</summary>
        public  Catalogization.Security.IReferenceSecurity WrapperReferenceSecurity { get; }

        /// <inheritdoc />
        public ReferenceSecurity(Catalogization.Security.IReferenceSecurity wrapperReferenceSecurity, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            #region Define Code

            // Assigned first; the subscription, the identifier and the derived-property subscriber
            // below all read WrapperReferenceSecurity.
            WrapperReferenceSecurity = wrapperReferenceSecurity;

            MainPropertySubscriber.SubscribeTo(WrapperReferenceSecurity, new SubscriptionInfo(SubscriptionPriority.PERSISTENCE_2), SubscriptionMode.PublisherIncluded);

            // Identifier is set only if ObjectType has a member named ReferenceSecurity.
            if (Enum.TryParse("ReferenceSecurity", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperReferenceSecurity.ObjectId);

            #endregion

            #region Create derived properties subscriber
            // A second subscriber, separate from MainPropertySubscriber, whose handler only raises
            // PropertyChanged for CurrentUserCanEditReferenceStructure; its event filter is set in
            // the initializer.
            _catalogsMemberSubscriber = new MemberEventHandler(SubscriptionsManager, new SubscriptionInfo(SubscriptionPriority.PERSISTENCE_2), CatalogsMemberSubscriberEventHandler)
            {
                EventCondition = CatalogsMemberSubscriberEventHandlerCondition,
            };
            // The only publisher is the wrapped reference's Data converted with To(), so
            // WrapperReferenceSecurity.Reference must be non-null when this object is constructed.
            _catalogsMemberSubscriber.SetPublishers(new List<Welletec.Polynom.Common.Subscriptions.IPublisher> { WrapperReferenceSecurity.Reference.Data.To() });
            #endregion
        }
        /// <summary>
        /// An event passes if it is a RightChangedEvent, regardless of the member filter, or if the
        /// subscriber's own MemberEventCondition accepts it.
        /// </summary>
        private bool CatalogsMemberSubscriberEventHandlerCondition(Welletec.Polynom.Common.Subscriptions.IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Welletec.Polynom.Common.Subscriptions.Event anEvent)
            => anEvent is Welletec.Polynom.Engine.Core.Entity.Subscriptions.RightChangedEvent || _catalogsMemberSubscriber.MemberEventCondition(publisher, subscriber, info, anEvent);

        private void CatalogsMemberSubscriberEventHandler(Welletec.Polynom.Common.Subscriptions.IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Welletec.Polynom.Common.Subscriptions.Event @event)
        {
            // The event details are ignored; any event that passes the filter raises the same
            // notification.
            OnPropertyChanged("CurrentUserCanEditReferenceStructure");
        }
        /// <summary>
        /// Readonly and set only in the constructor, before its publisher is assigned.
        /// </summary>
        private readonly MemberEventHandler _catalogsMemberSubscriber;

        /// <summary> Обертка над IStoreable</summary>
        public override ObjectStorageType WrapperStorageType 
            => EnumConverter.ToObjectStorageType(WrapperReferenceSecurity.StorageType);

        /// <summary> Обертка над IStoreable</summary>
        public override bool WrapperWriteAccess 
            => WrapperReferenceSecurity.WriteAccess;

        /// <summary> Обертка для доступа к AddRight</summary>
        /// <param name="subject"> Субъект доступа </param>
        public IAsyncOperation<IReferenceRight> AddRightAsync(ISecurityAccessSubject subject)
        {
            // Does not add the right itself; it returns the operation the async operation registry
            // builds for this wrapper and subject.
            return Registry.AsyncOperationRegistry.CreateAddReferenceRightAsyncOperation(this, subject);
        }

        /// <summary> Обертка для доступа к RemoveRight</summary>
        /// <param name="subject"> Субъект доступа </param>
        public IAsyncOperation RemoveRightAsync(ISecurityAccessSubject subject)
        {
            // Goes to the registry's RemoveAddReferenceRightAsyncOperation with the same arguments
            // as AddRightAsync.
            return Registry.AsyncOperationRegistry.RemoveAddReferenceRightAsyncOperation(this, subject);
        }

        /// <summary> Обертка над IObject</summary>
        public override bool WrapperIsAlive()
            => (WrapperReferenceSecurity as IAbleToDie)?.IsAlive ?? default;

        /// <summary> Подписка всех на изменения всего служащих</summary>
        public override void WrapperSignAllDerived()
        {
            // The base step runs first, then the wrapped object's SignAllDerived when it is an
            // IModelObject.
            base.WrapperSignAllDerived();
            (WrapperReferenceSecurity as IModelObject)?.SignAllDerived();
        }
    }
}
