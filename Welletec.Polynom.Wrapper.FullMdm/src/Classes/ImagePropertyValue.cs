/*
 * Presents a wrapper-layer image property value through IImagePropertyValue, as a RawPropertyValue
 * subclass. The constructor stores the wrapper, subscribes to it at low priority and sets an
 * identifier from the class name when ObjectType has a matching member. Storage type, write access
 * and liveness are read from the wrapper on demand. The two interface-typed properties hand back
 * that same wrapper as its raw-value and property-value facets.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Measurements;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Значение свойства, содержащего изображение
    /// </summary>
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class ImagePropertyValue : RawPropertyValue, IImagePropertyValue
    {
        /// <summary>
        /// Конструктор класса ImagePropertyValue.
        /// </summary>
        /// <param name="wrapperImagePropertyValue">Wrapper ImagePropertyValue.</param>
        /// <param name="registry">Fullmdm registry.</param>
        /// <param name="subscriptionsManager">Subscriptions Manager.</param>
        public ImagePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue wrapperImagePropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperImagePropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            this.WrapperImagePropertyValue = wrapperImagePropertyValue;
            this.MainPropertySubscriber.SubscribeTo(this.WrapperImagePropertyValue, new SubscriptionInfo(SubscriptionPriority.Low));
            // Case-sensitive match on "ImagePropertyValue". On failure Identifier is not set here,
            // and construction still completes.
            if (Enum.TryParse(nameof(ImagePropertyValue), out ObjectType objectType))
            {
                // ObjectId is read from the wrapper, so the wrapper must be non-null once the name
                // resolves.
                this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperImagePropertyValue.ObjectId);
            }
        }

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(this.WrapperImagePropertyValue.StorageType);

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => this.WrapperImagePropertyValue.WriteAccess;

        /// <summary>
        /// Wrapper-объект значения свойства изображения.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue WrapperImagePropertyValue { get; }

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.IRawPropertyValue WrapperRawPropertyValue => this.WrapperImagePropertyValue;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => this.WrapperImagePropertyValue;

        /// <inheritdoc/>
        public override bool WrapperIsAlive()
        {
            // Returns false both when the wrapper is missing and when it reports itself dead.
            return this.WrapperImagePropertyValue?.IsAlive == true;
        }

        /// <summary>
        /// Рекурсивно регистрирует дочерние сущности в IFullMdmRegistry.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // Base registration runs before the wrapper's SignAllDerived, which is skipped for a
            // null wrapper.
            base.WrapperSignAllDerived();
            this.WrapperImagePropertyValue?.SignAllDerived();
        }
    }
}
