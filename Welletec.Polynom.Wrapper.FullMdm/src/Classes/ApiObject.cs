/*
 * Provides the base class for FullMdm API objects and the identifier value type they use.
 * ApiObject owns a subscriber built on the subscriptions manager, and a derived class subscribes
 * it to its wrapped object. Each event arriving there is re-emitted with this object as publisher,
 * and then the OnEventProcessingOverride hook runs. Storage type, write access, liveness and
 * derived signing go through virtual Wrapper* members that derived classes override.
 * ApiObjectIdentifier pairs an ObjectType with an integer id and converts to and from a
 * colon-separated string and an 8-byte array.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Entity;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class ApiObject : IApiObject, IAbleToDie
    {
        private readonly IObjectIdMapper _objectIdMapper;
        protected readonly IFullMdmRegistry Registry;
        public bool CanEmit { get; set; } = true;

        /// <summary>
        /// Leaves Identifier unset, so a derived constructor has to assign it; until then
        /// ObjectType and ObjectId read the default identifier.
        /// </summary>
        public ApiObject(ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        {
            _objectIdMapper = objectIdMapper;
            // The subscriber's callback is this object's private EventProcessing method, which is
            // what carries the wrapped object's events onward under this object.
            MainPropertySubscriber = new Subscriber(subscriptionsManager)
            {
                EventProcessing = EventProcessing
            };
            Registry = registry;
            SubscriptionsManager = subscriptionsManager;
        }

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

        /// <inheritdoc/>
        public virtual ObjectStorageType WrapperStorageType => CoreObjectStorageType.Database.ToObjectStorageType();

        /// <inheritdoc/>
        public virtual bool WrapperWriteAccess => true;

        /// <inheritdoc/>
        public ObjectType ObjectType => Identifier.ObjectType;

        /// <inheritdoc/>
        public int ObjectId => Identifier.ObjectId;

        /// <inheritdoc/>
        public short TypeId => _objectIdMapper.TryGetShortClassId(Identifier.ObjectType, out var typeId) ? typeId : default;

        /// <inheritdoc/>
        public ApiObjectIdentifier Identifier { get; protected set; }

        /// <inheritdoc/>
        public bool IsValid()
        {
            return true;
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The forwarding lambda reads this field when it fires, so handlers added after the
        /// wrapper was hooked are still called.
        /// </summary>
        private EventHandler _deleted;
        private bool _wrapperDeletedSubscribed;

        /// <summary>
        /// The wrapped deleteable object is subscribed to on the first subscription, so its deletion
        /// reaches the subscribers of this object.
        /// </summary>
        public event EventHandler Deleted
        {
            add
            {
                // The flag is set only when a wrapper is found, so an add made while the object is
                // not a deleteable API object, or while its wrapper is null, hooks nothing and a
                // later add tries again.
                if (!_wrapperDeletedSubscribed && this is IDeleteableApiObject { WrapperDeleteableApiObject: { } wrapper })
                {
                    _wrapperDeletedSubscribed = true;
                    wrapper.Deleted += (_, e) => _deleted?.Invoke(this, e);
                }

                _deleted += value;
            }
            remove
            {
                // Removing only detaches the handler from _deleted; the forwarding lambda stays on
                // the wrapper and invokes whatever handlers remain.
                _deleted -= value;
            }
        }

        /// <inheritdoc/>
        public ObjectStorageType StorageType => WrapperStorageType;

        /// <inheritdoc/>
        public bool WriteAccess => WrapperWriteAccess;

        /// <inheritdoc/>
        public string GetProtectionMessage()
        {
            return string.Empty;
        }

        /// <inheritdoc/>
        public virtual ObjectState ObjectState { get; }

        /// <inheritdoc/>

        public bool IsAlive()
        {
            return WrapperIsAlive();
        }

        /// <inheritdoc/>
        public virtual void SignAllDerived()
        {
            WrapperSignAllDerived();
        }

        /// <inheritdoc/>
        public ISubscriptionsManager SubscriptionsManager { get; }

        public void EmitEvent(Event anEvent)
        {
            SubscriptionsManager.EmitEvent(this, anEvent);
        }

        public IEnumerable<ISubscriber> Subscribers { get; set; }

        private void EventProcessing(IPublisher publisher, ISubscriber subscriber, SubscriptionInfo info, Event @event)
        {
            // The manager receives the event with this object as publisher before the derived hook
            // sees it.
            SubscriptionsManager.EmitEvent(this, @event);
            OnEventProcessingOverride(publisher, @event);
        }

        protected virtual void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The event goes through the subscriptions manager as a PropertyChangedEvent;
            // CallerMemberName supplies the calling member's name when none is given.
            EmitEvent(new PropertyChangedEvent(propertyName));
        }

        /// <summary>
        /// Both the public IsAlive method and this explicit IAbleToDie property end in
        /// WrapperIsAlive, so overriding that one method changes both.
        /// </summary>
        bool IAbleToDie.IsAlive => WrapperIsAlive();

        public virtual bool WrapperIsAlive()
        {
            return true;
        }

        public virtual void WrapperSignAllDerived()
        {
        }
    }

    public readonly struct ApiObjectIdentifier : IEquatable<ApiObjectIdentifier>
    {
        public readonly ObjectType ObjectType;
        public readonly int ObjectId;

        public ApiObjectIdentifier(ObjectType objectType, int objectId)
        {
            // A zero id marks an empty identifier, so its type is dropped: (X, 0) becomes (None,
            // 0) and compares equal to Empty.
            ObjectType = objectId == 0 ? ObjectType.None : objectType;
            ObjectId = objectId;
        }

        public ApiObjectIdentifier(byte[] bytes)
        {
            // Reads the layout ToByteArray writes, with the type in bytes 0 to 3 and the id in
            // bytes 4 to 7, in the machine's byte order; unlike the other constructor it keeps the
            // type for a zero id.
            ObjectType = (ObjectType)BitConverter.ToInt32(bytes, 0);
            ObjectId = BitConverter.ToInt32(bytes, 04);
        }

        public bool IsEmpty => ObjectId == 0;

        public static ApiObjectIdentifier Empty => new ApiObjectIdentifier(ObjectType.None, 0);

        public bool Equals(ApiObjectIdentifier other)
        {
            return ObjectType == other.ObjectType && ObjectId == other.ObjectId;
        }

        public override int GetHashCode()
        {
            // For example, ObjectId 3 contributes 39 before the ObjectType hash is added.
            return 13 * ObjectId.GetHashCode() + ObjectType.GetHashCode();
        }

        public override string ToString()
        {
            return $"{ObjectType}:{(int)ObjectType}:{ObjectId}";
        }

        public static bool TryParse(string id, out ApiObjectIdentifier identifier)
        {
            identifier = Empty;
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }
            // Only the second and third parts are used: for "Name:5:42" the type is 5 and the id
            // is 42. The name part that ToString writes is ignored, and the type number is not
            // checked against ObjectType.
            var items = id.Split(':');
            if (items.Length != 3)
            {
                return false;
            }
            if (!int.TryParse(items[1], out var typeId) || !int.TryParse(items[2], out var objectId))
            {
                return false;
            }
            identifier = new ApiObjectIdentifier((ObjectType)typeId, objectId);
            return true;
        }

        public static ApiObjectIdentifier Parse(string id)
        {
            // The TryParse result is dropped, so input that cannot be parsed yields Empty instead
            // of an exception.
            TryParse(id, out ApiObjectIdentifier identifier);
            return identifier;
        }

        public byte[] ToByteArray()
        {
            var bytes = new byte[8];
            BitConverter.GetBytes((int)ObjectType).CopyTo(bytes, 0);
            BitConverter.GetBytes(ObjectId).CopyTo(bytes, 4);
            return bytes;
        }

        public static ApiObjectIdentifier Create(int objectId, int typeId)
        {
            // Unlike TryParse and the ObjectType overload, this rejects numbers that are not
            // ObjectType members.
            if (Enum.IsDefined(typeof(ObjectType), typeId))
            {
                return new ApiObjectIdentifier((ObjectType)(typeId), objectId);
            }
            throw new IndexOutOfRangeException(nameof(typeId));
        }

        public static ApiObjectIdentifier Create(int objectId, ObjectType typeId)
        {
            return new ApiObjectIdentifier(typeId, objectId);
        }

        public static ApiObjectIdentifier NewIdentifier()
        {
            // Random.Next gives a value from 0 to int.MaxValue - 1; a zero draw goes through the
            // constructor and yields an identifier of type None.
            return new ApiObjectIdentifier(ObjectType.AbstractClass, new Random().Next());
        }
    }
}
