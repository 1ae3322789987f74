/*
 * Scope for all standard references. The base PropertyOwnerScope does the wrapping, and this class
 * only sets the identifier from the AllStandardReferences object type and the wrapped scope's
 * ObjectId.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

public class AllStandardReferencesScope : PropertyOwnerScope, IAllStandardReferencesScope {
    public AllStandardReferencesScope(IAllStandardReferences propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
    {
        // Identifier is assigned only when the enum name parses back, after the base constructor
        // has stored WrapperPropertyOwnerScope.
        if (Enum.TryParse(nameof(ObjectType.AllStandardReferences), out ObjectType objType))
        {
            Identifier = new ApiObjectIdentifier(objType, WrapperPropertyOwnerScope.ObjectId);
        }
    }
}
