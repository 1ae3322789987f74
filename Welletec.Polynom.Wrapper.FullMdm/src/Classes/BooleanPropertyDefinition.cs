/*
 * Adapts a wrapped boolean property definition to the IBooleanPropertyDefinition model by holding
 * the wrapper and forwarding to it. The constructor stores the wrapper, subscribes
 * MainPropertySubscriber to it and builds the ApiObjectIdentifier from the
 * BooleanPropertyDefinition object type and the wrapper's ObjectId. Storage type, write access,
 * liveness and the signing of derived values are read from or forwarded to that same wrapper. The
 * Wrapper* interface properties shown here each return that one instance, seen through a different
 * base interface, so every view of the definition stays on one underlying object.
 */
using System;
using System.Collections.Concurrent;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="IBooleanPropertyDefinition"/>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class BooleanPropertyDefinition : PropertyDefinition,
        IBooleanPropertyDefinition
    {
        /// <summary>
        /// Создает экземпляр класса <see cref="BooleanPropertyDefinition"/>. 
        /// </summary>
        /// <param name="wrapperBooleanPropertyDefinition">Обертка над <see cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition"/>.</param>
        /// <param name="registry"><see cref="IFullMdmRegistry"/>.</param>
        /// <param name="subscriptionsManager"><see cref="ISubscriptionsManager"/>.</param>
        /// <param name="objectIdMapper"><see cref="IObjectIdMapper"/>.</param>
        public BooleanPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition wrapperBooleanPropertyDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperBooleanPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because the subscription and the identifier steps below both read
            // this property; in the reverse order they would read null.
            WrapperBooleanPropertyDefinition = wrapperBooleanPropertyDefinition;
            // Registers the wrapped definition with MainPropertySubscriber at normal priority in
            // direct mode, using the instance just stored.
            MainPropertySubscriber.SubscribeTo(WrapperBooleanPropertyDefinition, new(SubscriptionPriority.Normal), SubscriptionMode.Direct);
            // nameof gives the text "BooleanPropertyDefinition", which Enum.TryParse maps back to
            // that ObjectType member, so the identifier pairs that type with the wrapper's
            // ObjectId; if parsing failed, Identifier would not be set by this constructor.
            if (Enum.TryParse(nameof(Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.BooleanPropertyDefinition), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperBooleanPropertyDefinition.ObjectId);
        }
        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => WrapperBooleanPropertyDefinition.StorageType.ToObjectStorageType();
        /// <inheritdoc/>
        public override bool WrapperWriteAccess => WrapperBooleanPropertyDefinition.WriteAccess;
        /// <summary>
        /// Обертка над <see cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition"/>.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyDefinition WrapperBooleanPropertyDefinition { get; }
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperBooleanPropertyDefinition;
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperBooleanPropertyDefinition;
        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // A null wrapper reports false instead of throwing; otherwise liveness is exactly what
            // the wrapper's IsAlive returns.
            return WrapperBooleanPropertyDefinition?.IsAlive ?? false;
        }
        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // The base part signs its derived values first and the wrapper second, so the base
            // step always runs even when the wrapper is null.
            base.WrapperSignAllDerived();
            // The ?. operator skips this call when the wrapper is null, leaving only the base
            // signing done.
            WrapperBooleanPropertyDefinition?.SignAllDerived();
        }
    }
}
