/*
 * Presents a wrapper-layer image property definition through IImagePropertyDefinition and its many
 * base interfaces. The constructor stores the wrapper, subscribes to it at low priority and sets
 * an identifier derived from the class name. Storage type and write access are read from the
 * wrapper on each access, with the storage type mapped into ObjectStorageType by EnumConverter.
 * The interface-typed Wrapper properties all return the same wrapper reference, each seen as a
 * different interface, so a caller holding only one facet can still reach the definition. Value
 * hashing is switched on unconditionally, and liveness is the wrapper's own flag.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Measurements;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Определение свойства, значением которого является изображение в виде растра
    /// </summary>
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class ImagePropertyDefinition : PropertyDefinition, IImagePropertyDefinition
    {
        /// <summary>
        /// Конструктор класса ImagePropertyDefinition.
        /// </summary>
        /// <param name="wrapperImagePropertyDefinition">Wrapper ImagePropertyDefinition.</param>
        /// <param name="registry">Fullmdm registry.</param>
        /// <param name="subscriptionsManager">Subscriptions Manager.</param>
        public ImagePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition wrapperImagePropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperImagePropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because the subscription and the ObjectId read below both go through
            // this property.
            this.WrapperImagePropertyDefinition = wrapperImagePropertyDefinition;
            this.MainPropertySubscriber.SubscribeTo(this.WrapperImagePropertyDefinition, new SubscriptionInfo(SubscriptionPriority.Low));
            // Parses the literal "ImagePropertyDefinition" into ObjectType. When no member has
            // that exact name, the identifier is left unassigned here rather than raising an
            // error.
            if (Enum.TryParse(nameof(ImagePropertyDefinition), out ObjectType objectType))
            {
                this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperImagePropertyDefinition.ObjectId);
            }
        }

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(this.WrapperImagePropertyDefinition.StorageType);

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => this.WrapperImagePropertyDefinition.WriteAccess;

        /// <summary>
        /// Wrapper-объект определения свойства изображения.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition WrapperImagePropertyDefinition { get; }

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => this.WrapperImagePropertyDefinition;

        /// <inheritdoc/>
        public override bool UseValueHash()
        {
            // Constant true, so every image definition reports that its values use a hash,
            // whatever the wrapper's state.
            return true;
        }

        /// <inheritdoc/>
        public override bool WrapperIsAlive()
        {
            // Unlike the table settings, liveness here is the wrapper's own IsAlive. A null
            // wrapper gives null, which is not equal to true, so false is returned.
            return this.WrapperImagePropertyDefinition?.IsAlive == true;
        }

        /// <summary>
        /// Рекурсивно регистрирует дочерние сущности в IFullMdmRegistry.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // Base registration runs first, then the wrapper's; the second call is skipped when
            // the wrapper is null.
            base.WrapperSignAllDerived();
            this.WrapperImagePropertyDefinition?.SignAllDerived();
        }
    }
}
