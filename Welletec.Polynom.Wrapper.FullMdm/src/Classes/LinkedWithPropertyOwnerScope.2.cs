/*
 * Wraps a linked-with property owner scope, passing it and the shared services to the
 * PropertyOwnerScope base and adding only its own identifier.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using WrapperScopes = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class LinkedWithPropertyOwnerScope : PropertyOwnerScope, ILinkedWithPropertyOwnerScope
    {
		public LinkedWithPropertyOwnerScope(WrapperScopes.ILinkedWithPropertyOwnerScope propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) 
			: base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
		{
			// WrapperPropertyOwnerScope comes from the base class; the identifier is set only if
			// ObjectType has a member named after this class.
			if (Enum.TryParse(nameof(LinkedWithPropertyOwnerScope), out Enums.ObjectType objType))
			{
				this.Identifier = new ApiObjectIdentifier(objType, WrapperPropertyOwnerScope.ObjectId);
			}
		}
    }
}
