/*
 * Wraps a dynamic property-owner scope from the model and gives it an identifier of the dynamic
 * scope object type. Wrapping, subscriptions and id mapping are handed to the base scope class.
 */
using System;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using CcDynamicPropertyOwnerScope = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IDynamicPropertyOwnerScope;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Представляет динамический контекст свойств объекта.
    /// </summary>
    public class DynamicPropertyOwnerScope : PropertyOwnerScope, IDynamicPropertyOwnerScope
    {
        /// <summary>
        /// Инициализирует экземпляр.
        /// </summary>
        /// <param name="propertyOwnerScope">Экземпляр из модели для классов Wrapper.</param>
        public DynamicPropertyOwnerScope(CcDynamicPropertyOwnerScope propertyOwnerScope,
            Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper,
            IFullMdmRegistry registry)
            : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
        {

            // This runs after the base constructor, so a successful parse replaces any Identifier
            // the base already set. If the name is not an ObjectType member, TryParse returns
            // false and Identifier is left unchanged. The cast to IIdentificable throws if the
            // wrapped scope does not implement it.
            ObjectType objType;
            if (Enum.TryParse("DynamicPropertyOwnerScope", out objType))
                this.Identifier = new ApiObjectIdentifier(objType, ((IIdentificable)WrapperPropertyOwnerScope).ObjectId);
        }
    }
}
