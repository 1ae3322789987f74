/*
 * Wraps a serial-numbers model object as an API object. Reads of the four number properties go
 * straight to the wrapped object, while writes go through its owner's SetSerialNumber with a flag
 * that names which number changes. The constructor stores the wrapped object, subscribes the base
 * class's main property subscriber to it and builds the identifier from the object type and the
 * wrapped object's id. The liveness check and derived-object signalling both defer to the wrapped
 * object when it implements the matching model interfaces.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using SerialNumbersPackage = Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
using System;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс-представление серийных номеров
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class SerialNumbers : ApiObject, ISerialNumbers
    {
        public SerialNumbers(SerialNumbersPackage.ISerialNumbers wrapperSerialNumbers, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
        {
            // This must come before the subscription below, which passes this property; in the
            // reverse order the subscriber would be handed null.
            WrapperSerialNumbers = wrapperSerialNumbers;
            // The subscription uses a default SubscriptionInfo with no settings of its own.
            MainPropertySubscriber.SubscribeTo(WrapperSerialNumbers, new SubscriptionInfo());
            // The type name is parsed from a string, so if ObjectType has no SerialNumbers member,
            // TryParse returns false and this constructor leaves Identifier unassigned.
            if (Enum.TryParse("SerialNumbers", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperSerialNumbers.ObjectId);
            }
        }

        /// <summary>
        /// Тип хранения объекта
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperSerialNumbers.StorageType);

        /// <summary>
        /// Флаг, обозначающий возможность изменения объекта
        /// </summary>
        public override bool WrapperWriteAccess => WrapperSerialNumbers.WriteAccess;

        /// <summary>
        /// Номер группы
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int GroupNumber { get => WrapperSerialNumbers.GroupNumber; set => WrapperSerialNumbers.SerialNumberOwner.SetSerialNumber(SerialNumbersPackage.SerialNumberFlags.GroupNumber, value); }

        /// <summary>
        /// Каталожный номер
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int CatalogNumber { get => WrapperSerialNumbers.CatalogNumber; set => WrapperSerialNumbers.SerialNumberOwner.SetSerialNumber(SerialNumbersPackage.SerialNumberFlags.CatalogNumber, value); }

        /// <summary>
        /// Справочный номер
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int ReferenceNumber { get => WrapperSerialNumbers.ReferenceNumber; set => WrapperSerialNumbers.SerialNumberOwner.SetSerialNumber(SerialNumbersPackage.SerialNumberFlags.ReferenceNumber, value); }

        /// <summary>
        /// Номер архива
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public int VaultNumber { get => WrapperSerialNumbers.VaultNumber; set => WrapperSerialNumbers.SerialNumberOwner.SetSerialNumber(SerialNumbersPackage.SerialNumberFlags.VaultNumber, value); }

        /// <summary>
        /// Обертка серийных номеров
        /// </summary>
        public SerialNumbersPackage.ISerialNumbers WrapperSerialNumbers { get; }

        /// <summary>
        /// Проверка альтернивности объекта
        /// </summary>
        public override bool WrapperIsAlive()
        {
            // If the wrapped object does not implement IAbleToDie, the cast gives null and the
            // result falls back to false, so the object counts as not alive.
            return (WrapperSerialNumbers as Common.Extensions.Model.IAbleToDie)?.IsAlive ?? false;
        }

        /// <summary>
        /// Отправка асинхронных оповещение о всех дочерних объектах
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base signalling runs first. The wrapped object is signalled only when it
            // implements IModelObject; otherwise only the base part runs.
            base.WrapperSignAllDerived();
            (WrapperSerialNumbers as Common.Extensions.Model.IModelObject)?.SignAllDerived();
        }
    }
}
