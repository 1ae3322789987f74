/*
 * Wraps a business-process sequence flow definition as an API object. The constructor passes the
 * wrapper to the BusinessProcessItemDefinition base, keeps it, subscribes the main property
 * subscriber to it, and sets Identifier from its ObjectId when the text "SequenceFlowDefinition"
 * parses as an Enums.ObjectType value.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]

internal class SequenceFlowDefinition : BusinessProcessItemDefinition, ISequenceFlowDefinition
{
    public SequenceFlowDefinition(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ISequenceFlowDefinition wrapperSequenceFlowDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperSequenceFlowDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperSequenceFlowDefinition = wrapperSequenceFlowDefinition;
        MainPropertySubscriber.SubscribeTo(WrapperSequenceFlowDefinition);
        if (System.Enum.TryParse("SequenceFlowDefinition", out Enums.ObjectType objType))
        {
            Identifier = new ApiObjectIdentifier(objType, WrapperSequenceFlowDefinition.ObjectId);
        }
    }

    public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ISequenceFlowDefinition WrapperSequenceFlowDefinition { get; }

    /// <summary>
    /// CommandName and CommandIconCode read the wrapped definition on each access, so they reflect
    /// its current values without any caching here.
    /// </summary>
    public string CommandName
    {
        get
        {
            return WrapperSequenceFlowDefinition.CommandName;
        }
    }

    public int CommandIconCode
    {
        get
        {
            return WrapperSequenceFlowDefinition.CommandIconCode;
        }
    }
}
