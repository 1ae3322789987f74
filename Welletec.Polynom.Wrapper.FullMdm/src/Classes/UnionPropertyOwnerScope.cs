/*
 * Wraps a union property owner scope: the wrapped scope and its services go to the
 * PropertyOwnerScope base constructor, then the object identifier is rebuilt under the
 * UnionPropertyOwnerScope object type.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Обертка для <see cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IUnionPropertyOwnerScope"/>
    /// </summary>
    public class UnionPropertyOwnerScope : PropertyOwnerScope, IUnionPropertyOwnerScope
    {
        /// <summary>
        /// Конструктор класса <see cref="UnionPropertyOwnerScope"/>
        /// </summary>
        /// <inheritdoc/>
        public UnionPropertyOwnerScope(
                    Properties.Extensions.Model.Scopes.IUnionPropertyOwnerScope propertyOwnerScope,
                    ISubscriptionsManager subscriptionsManager,
                    IObjectIdMapper objectIdMapper,
                    IFullMdmRegistry registry)
                                : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {
            // Enum.TryParse resolves the type name to an ObjectType member at run time; if
            // ObjectType has no such member, this constructor leaves Identifier unassigned.
            if (Enum.TryParse("UnionPropertyOwnerScope", out ObjectType objectType))
            {
                // The identifier pairs the parsed ObjectType with the ObjectId of
                // WrapperPropertyOwnerScope.
                Identifier = new ApiObjectIdentifier(objectType, WrapperPropertyOwnerScope.ObjectId);
            }
        }
    }
}
