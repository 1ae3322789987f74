/*
 * Specializes PropertyOwnerScope for a core linked-with scope and adds only its own object
 * identifier. The base constructor receives the core scope, and WrapperPropertyOwnerScope is read
 * back from the base class.
 */
#pragma warning disable CS8632 //не нужно добавлять ?
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="ILinkedWithPropertyOwnerScope"/>
    public class LinkedWithPropertyOwnerScope : PropertyOwnerScope, ILinkedWithPropertyOwnerScope
    {
        #region ctor
        /// <summary>
        /// Конструктор.
        /// </summary>
        public LinkedWithPropertyOwnerScope(Wrapper.Properties.Extensions.Model.Scopes.ILinkedWithPropertyOwnerScope propertyOwnerScope,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
            : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {
            // This runs after the base constructor. When ObjectType has a member with this class
            // name, it replaces any identifier the base constructor assigned; otherwise Identifier
            // is left as the base set it.
            if (Enum.TryParse(nameof(LinkedWithPropertyOwnerScope), out ObjectType entityType))
            {
                // The core scope must implement IIdentificable or this cast throws
                // InvalidCastException.
                Identifier = new ApiObjectIdentifier(entityType, ((IIdentificable)WrapperPropertyOwnerScope).ObjectId);
            }
        }

        #endregion
    }
}
