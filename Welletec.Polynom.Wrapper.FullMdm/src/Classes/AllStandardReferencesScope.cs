/*
 * Gives the all-standard-references scope an API identity. The base PropertyOwnerScope takes the
 * wrapped scope and services, and the constructor then builds the identifier from the wrapped
 * ObjectId when ObjectType has a member named AllStandardReferences; otherwise the default
 * identifier stays.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Common.Subscriptions;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    public class AllStandardReferencesScope : PropertyOwnerScope, IAllStandardReferencesScope
    {
        public AllStandardReferencesScope(IAllStandardReferences propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {
            if (Enum.TryParse("AllStandardReferences", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperPropertyOwnerScope.ObjectId);
            }
        }
    }
}
