/*
 * Wraps a union property owner scope from the properties layer as an API scope object. The base
 * class takes the wrapped scope, subscriptions manager, id mapper and registry, and this
 * constructor only sets an identifier typed as "UnionPropertyOwnerScope" from the object id of the
 * base's WrapperPropertyOwnerScope.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="IUnionPropertyOwnerScope"/>
    public class UnionPropertyOwnerScope : PropertyOwnerScope, IUnionPropertyOwnerScope
    {
        public UnionPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IUnionPropertyOwnerScope propertyOwnerScope,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) :
            base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {
            // If the type name does not parse, this constructor leaves Identifier untouched.
            if (Enum.TryParse("UnionPropertyOwnerScope", out Enums.ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperPropertyOwnerScope.ObjectId);
            }
        }
    }
}
