/*
 * Adapts a wrapped business process command to IBusinessProcessCommand. Its name, icon code and
 * whether a user comment is needed are read-only values taken from the wrapper on each read, and
 * Execute is forwarded to it. The constructor stores the wrapper, subscribes
 * MainPropertySubscriber to it and sets the identifier from the BusinessProcessCommand object type
 * and the wrapper's ObjectId.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="IBusinessProcessCommand"/>   
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class BusinessProcessCommand : ApiObject,
        IBusinessProcessCommand
    {
        /// <summary>
        /// Создает экземпляр класса <see cref="BusinessProcessCommand"/>.
        /// </summary>
        /// <param name="wrapperBusinessProcessCommand">Обертка над <see cref="Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand"/>.</param>
        /// <param name="registry"><see cref="IFullMdmRegistry"/>.</param>
        /// <param name="subscriptionsManager"><see cref="ISubscriptionsManager"/>.</param>
        /// <param name="objectIdMapper"><see cref="IObjectIdMapper"/>.</param>
       public BusinessProcessCommand(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand wrapperBusinessProcessCommand, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Set before the subscription and identifier steps, which read it.
            WrapperBusinessProcessCommand = wrapperBusinessProcessCommand;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessCommand, new(SubscriptionPriority.Normal), SubscriptionMode.Direct);
            // nameof yields the exact member name, so parsing gives
            // ObjectType.BusinessProcessCommand for the identifier.
            if (Enum.TryParse(nameof(ObjectType.BusinessProcessCommand), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessCommand.ObjectId);
        }
        /// <inheritdoc/>
        public string Name => WrapperBusinessProcessCommand.Name;
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public int IconCode => WrapperBusinessProcessCommand.IconCode;
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUserCommentNeeded => WrapperBusinessProcessCommand.IsUserCommentNeeded;

        /// <summary>
        /// Обертка над <see cref="Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand"/>.
        /// </summary>
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands.IBusinessProcessCommand WrapperBusinessProcessCommand { get; }


        /// <summary>
        /// The explicit cast relies on the wrapped command also implementing IAbleToHaveName; if it
        /// does not, reading this property throws InvalidCastException.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => (Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName)WrapperBusinessProcessCommand;
        /// <inheritdoc/>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void Execute(string comment)
        {
            // The comment goes to the wrapper unchanged; IsUserCommentNeeded is not checked here,
            // so whether a null or empty comment is accepted depends on the wrapper.
            WrapperBusinessProcessCommand.Execute(comment);
        }
    }
}
