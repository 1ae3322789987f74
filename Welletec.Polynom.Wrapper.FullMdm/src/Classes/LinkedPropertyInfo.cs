/*
 * Presents a core formula linked-property-info object as an API object that exposes its link
 * definition end and its linkable item as API types. The constructor stores the core object,
 * subscribes the main property subscriber to it at low priority, and sets the identifier when
 * ObjectType has a matching member. Reads wrap core values through Registry.Factory.Create. The
 * setter unwraps an API linkable back to its core form.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Enumerable = System.Linq.Enumerable;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="ILinkedPropertyInfo"/>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class LinkedPropertyInfo : ApiObject, ILinkedPropertyInfo
    {
        #region ctor
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="wrapperLinkedPropertyInfo">Обертка из Polynom Core.</param>
        /// <param name="registry">Реестр.</param>
        /// <param name="subscriptionsManager">Менеджер подписок.</param>
        /// <param name="objectIdMapper">Маппер id объектов.</param>
        public LinkedPropertyInfo(Wrapper.Properties.Extensions.Model.Formulas.ILinkedPropertyInfo wrapperLinkedPropertyInfo,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // The core object is stored before the subscription and identifier lines below,
            // because both of them read it.
            WrapperLinkedPropertyInfo = wrapperLinkedPropertyInfo;

            ((ISubscriber)MainPropertySubscriber).SubscribeTo(WrapperLinkedPropertyInfo, new SubscriptionInfo(SubscriptionPriority.Low));
            // The class name is parsed as an ObjectType. If the parse fails, Identifier is not set
            // by this constructor.
            if (Enum.TryParse(nameof(LinkedPropertyInfo), out ObjectType entityType))
            {
                Identifier = new ApiObjectIdentifier(entityType, ((IIdentificable)WrapperLinkedPropertyInfo).ObjectId);
            }
        }
        #endregion

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => WrapperLinkedPropertyInfo.WriteAccess;

        /// <inheritdoc cref="ILinkedPropertyInfo.LinkDefinitionEnd"/>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefinitionEnd? LinkDefinitionEnd => Registry.Factory.Create(WrapperLinkedPropertyInfo.LinkDefinitionEnd) as ILinkDefinitionEnd;

        /// <inheritdoc cref="ILinkedPropertyInfo.LinkableItem"/>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkable? LinkableItem
        {
            // The getter yields null when the factory result is not an ILinkable.
            get => Registry.Factory.Create(WrapperLinkedPropertyInfo.LinkableItem) as ILinkable;
            // The setter writes value?.WrapperLinkable, so assigning null stores null in the core
            // object.
            set => WrapperLinkedPropertyInfo.LinkableItem = value?.WrapperLinkable;
        }

        /// <summary>
        /// Обертка из Polynom Core.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Formulas.ILinkedPropertyInfo WrapperLinkedPropertyInfo { get; }
    }
}
