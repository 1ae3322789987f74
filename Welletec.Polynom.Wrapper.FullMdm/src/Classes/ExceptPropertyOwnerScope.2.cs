/*
 * Wraps an "except" property owner scope from the properties layer as a FullMdm API object. The
 * base class receives the wrapped scope and services, and this constructor only assigns the object
 * identifier.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Common.Subscriptions;
using System;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class ExceptPropertyOwnerScope: PropertyOwnerScope, IExceptPropertyOwnerScope
    {
        public ExceptPropertyOwnerScope(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IExceptPropertyOwnerScope propertyOwnerScope,
            ISubscriptionsManager subscriptionsManager, 
            IObjectIdMapper objectIdMapper, 
            IFullMdmRegistry registry) : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {
            // The ObjectType member is looked up by name at runtime; if the enum has no such
            // member, no identifier is assigned here.
            if (Enum.TryParse("ExceptPropertyOwnerScope", out ObjectType ot))
            {
                Identifier = new ApiObjectIdentifier(ot, WrapperPropertyOwnerScope.ObjectId);
            }
        }
    }
}
