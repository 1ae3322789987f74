/*
 * Gateway definition item that wraps a tickets-model gateway definition. Construction stores the
 * source, subscribes to it through MainPropertySubscriber, then builds the identifier from the
 * GatewayDefinition object type and the source's ObjectId.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using System;



namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
using Polynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IGatewayDefinition;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class GatewayDefinition : BusinessProcessItemDefinition, IGatewayDefinition 
{
    /// <summary>
    /// The property assignment comes first because the subscription call and the identifier both
    /// dereference WrapperGatewayDefinition; reordering would pass null to SubscribeTo or throw
    /// when reading ObjectId.
    /// </summary>
    public GatewayDefinition(Polynom wrapperGatewayDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperGatewayDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperGatewayDefinition = wrapperGatewayDefinition;

        MainPropertySubscriber.SubscribeTo(WrapperGatewayDefinition);
		// The type is resolved from the literal name "GatewayDefinition"; a failed parse leaves
		// Identifier unassigned here rather than raising an error.
		if (System.Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("GatewayDefinition", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, this.WrapperGatewayDefinition.ObjectId);
		}
    }
    
	#region Свойства-надстройки
	
	#region Идентификационные и описательные атрибуты

	#endregion // Идентификационные и описательные атрибуты

	#region Свойства-ассоциации

	#endregion // Свойства-ассоциации

	#region Вычислимые свойства

	#endregion // Вычислимые свойства

	#region Методы

	#endregion // Методы
	#endregion // Свойства-надстройки

    #region Специальные поля

    /// <summary>
    /// Set once in the constructor and never reassigned, so the subscription and the identifier
    /// always refer to this same source object.
    /// </summary>
    public Polynom WrapperGatewayDefinition { get; }

    #endregion  // Специальные поля
}
