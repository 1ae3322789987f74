/*
 * Wraps one full-model object, identified by an ApiObjectIdentifier, behind the core and
 * ApiExtModel interfaces. Most interface members delegate to virtual Wrapper* members, so a
 * derived class overrides one hook and both interface views change together. The object is also an
 * event publisher. Events reaching MainPropertySubscriber are re-emitted through the shared
 * subscriptions manager with this object as the source, and then passed to
 * OnEventProcessingOverride. Property changes travel through the same manager as
 * PropertyChangedEvent instances.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Оболочка для объекта в полной модели.
    /// </summary>
    public class ApiObject : IApiObject
    {
        /// <summary>
        /// Maps the object type to the short class id that only TypeId reads.
        /// </summary>
        private readonly IObjectIdMapper _objectIdMapper;

        protected readonly IFullMdmRegistry Registry;

        public bool CanEmit { get; set; } = true;

        public ApiObject(ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        {
            _objectIdMapper = objectIdMapper;
            // The handler reads SubscriptionsManager only when an event arrives, so it is safe to
            // assign that property after the subscriber is built.
            MainPropertySubscriber = new Subscriber(subscriptionsManager)
                {
                    EventProcessing = EventProcessing
                };
            Registry = registry;
            SubscriptionsManager = subscriptionsManager;
        }

        /// <summary>
        /// Same setup as the first constructor. When the first constructor is used instead,
        /// Identifier keeps its default value until a derived class assigns it through the
        /// protected setter.
        /// </summary>
        public ApiObject(ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry, ApiObjectIdentifier identifier)
        {
            _objectIdMapper = objectIdMapper;
            MainPropertySubscriber = new Subscriber(subscriptionsManager)
                {
                    EventProcessing = EventProcessing
                };
            Registry = registry;
            SubscriptionsManager = subscriptionsManager;
            Identifier = identifier;
        }

        protected ISubscriber MainPropertySubscriber { get; }

        #region Реализация интерфейса из Ядра

        /// <summary>
        /// Defaults to the core AppModel storage, converted to the wrapper enum. Derived classes
        /// may override this.
        /// </summary>
        public virtual ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(CoreObjectStorageType.AppModel);

        public virtual bool WrapperWriteAccess => true;

        public ObjectType ObjectType => Identifier.ObjectType;

        public int ObjectId => Identifier.ObjectId;

        public short TypeId
        {
            get
            {
                // An object type that has no mapping yields 0 instead of an error.
                if (_objectIdMapper.TryGetShortClassId(Identifier.ObjectType, out var classId) == false)
                {
                    classId = 0;
                }

                return classId;
            }
        }

        public ApiObjectIdentifier Identifier { get; protected set; }

        public bool IsValid()
        {
            return true;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion

        #region Реализация интерфейса из ApiExtModel

        /// <summary>
        /// Goes through the virtual member, so an override also changes StorageType.
        /// </summary>
        public ObjectStorageType StorageType => WrapperStorageType;

        public bool WriteAccess => WrapperWriteAccess;

        public string GetProtectionMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// This has no setter, so the base class returns the enum default unless a derived class
        /// overrides it.
        /// </summary>
        public virtual ObjectState ObjectState { get; }

        public bool IsAlive()
        {
            return WrapperIsAlive();
        }

        public virtual void SignAllDerived()
        {
            WrapperSignAllDerived();
        }

        #endregion

        #region Реализация интерфейса IPublisher

        /// <summary>
        /// см. <see cref="IPublisher.SubscriptionsManager"/>
        /// </summary>
        public ISubscriptionsManager SubscriptionsManager { get; }

        /// <summary>
        /// см. <see cref="IPublisher.EmitEvent"/>
        /// </summary>
        public void EmitEvent(Event anEvent)
        {
            // Publishes with this wrapper as the source, not the original sender.
            SubscriptionsManager.EmitEvent(this, anEvent);
        }

        /// <summary>
        /// см. <see cref="IPublisher.Subscribers"/>
        /// </summary>
        public IEnumerable<ISubscriber> Subscribers { get; set; }

        /// <summary>
        /// Обработка события оповещения.
        /// </summary>
        private void EventProcessing(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Event @event)
        {
            // The event is re-emitted as this wrapper's own, so its subscribers are notified
            // before the override hook runs.
            SubscriptionsManager.EmitEvent(this, @event);
            OnEventProcessingOverride(publisher, @event);
        }

        /// <summary>
        /// Виртуальный метод для обработки события оповещения.
        /// </summary>
        /// <remarks>
        /// Переопределения должны вызывать метод базового класса.
        /// </remarks>
        /// <param name="publisher">Объект, от имени которого было вызвано оповещение.</param>
        /// <param name="event">Оповещение.</param>
        protected virtual void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
        }

        /// <summary>
        /// Уведомляет подписчиков об изменении свойства.
        /// </summary>
        /// <param name="propertyName">Имя свойства, которое было изменено.</param>
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // CallerMemberName fills in the caller's name. For example, a call from the setter of
            // a property named Name emits a PropertyChangedEvent for "Name".
            EmitEvent(new PropertyChangedEvent(propertyName));
        }

        #endregion

        #region Методы переопределяемые потомками

        /// <summary>
        /// By default the object reports as always alive, and SignAllDerived does nothing.
        /// </summary>
        public virtual bool WrapperIsAlive() => true;

        public virtual void WrapperSignAllDerived()
        {
        }
        #endregion
    }
}
