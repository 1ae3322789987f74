/*
 * Represents a model-side except scope in the FullMdm API by reusing all of PropertyOwnerScope and
 * only giving the instance an identifier with its own object type.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using WrapperScopes = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class ExceptPropertyOwnerScope : PropertyOwnerScope, IExceptPropertyOwnerScope
    {
        public ExceptPropertyOwnerScope(WrapperScopes.IExceptPropertyOwnerScope propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {
            // The object type is looked up by name at run time; if ObjectType has no member of
            // that name, TryParse fails and Identifier is not assigned here.
            if (Enum.TryParse("ExceptPropertyOwnerScope", out ObjectType res))
            {
                // The identifier reuses the ObjectId of the wrapped scope, so the API object and
                // the model scope share one id.
                Identifier = new ApiObjectIdentifier(res, WrapperPropertyOwnerScope.ObjectId);
            }
        }
    }
}
