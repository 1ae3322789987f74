/*
 * Wraps a business-process sequence flow object as an API object. The wrapper is passed to the
 * BusinessProcessItem base, kept in WrapperSequenceFlow and subscribed to by the main property
 * subscriber.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]

internal class SequenceFlow : BusinessProcessItem, ISequenceFlow
{
    public SequenceFlow(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ISequenceFlow wrapperSequenceFlow, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperSequenceFlow, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperSequenceFlow = wrapperSequenceFlow;
        MainPropertySubscriber.SubscribeTo(WrapperSequenceFlow);
        // Identifier is built from the wrapper's ObjectId only when the text "SequenceFlow" parses
        // as an Enums.ObjectType value.
        if (System.Enum.TryParse("SequenceFlow", out Enums.ObjectType objType))
        {
            Identifier = new ApiObjectIdentifier(objType, WrapperSequenceFlow.ObjectId);
        }
    }

    public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ISequenceFlow WrapperSequenceFlow { get; }
}
