/*
 * Gateway business-process item that wraps a tickets-model gateway. It keeps the source object,
 * subscribes to it and takes the source's ObjectId as its own identifier under the Gateway object
 * type.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using System;



namespace Welletec.Polynom.Wrapper.FullMdm.Classes;
using Polynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IGateway;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class Gateway : BusinessProcessItem, IGateway 
{
    /// <summary>
    /// WrapperGateway must be assigned first: both the subscription and the identifier read it, and
    /// either would see null if the assignment moved below them.
    /// </summary>
    public Gateway(Polynom wrapperGateway, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperGateway, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperGateway = wrapperGateway;

        MainPropertySubscriber.SubscribeTo(WrapperGateway);
		// If the enum has no member named "Gateway", the identifier is not assigned by this
		// constructor.
		if (System.Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("Gateway", out var objectType))
		{
			Identifier = new ApiObjectIdentifier(objectType, this.WrapperGateway.ObjectId);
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
    /// Get-only, so it can be set only in the constructor and keeps pointing at the same source
    /// object.
    /// </summary>
    public Polynom WrapperGateway { get; }

    #endregion  // Специальные поля
}
