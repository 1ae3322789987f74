/*
 * Gives an intersect property owner scope a FullMdm identity. The wrapped scope is passed to the
 * PropertyOwnerScope base and held there; this class only sets a typed identifier.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

#region Generated "Don't Touch"

public class IntersectPropertyOwnerScope : PropertyOwnerScope, IIntersectPropertyOwnerScope
{
	#region .ctor

	public IntersectPropertyOwnerScope(
		Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IIntersectPropertyOwnerScope propertyOwnerScope,
		ISubscriptionsManager subscriptionsManager,
		IObjectIdMapper objectIdMapper,
		IFullMdmRegistry registry) : base(propertyOwnerScope, subscriptionsManager, objectIdMapper, registry)
	{
		#region Entity Infrastructure

		// If ObjectType has no member named IntersectPropertyOwnerScope, no identifier is set
		// here.
		if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("IntersectPropertyOwnerScope", out var objectType))
		{
			// WrapperPropertyOwnerScope comes from the base, which has already run its constructor
			// by this point.
			Identifier = new ApiObjectIdentifier(objectType, WrapperPropertyOwnerScope.ObjectId);
		}

		#endregion Entity Infrastructure
	}

	#endregion .ctor
}

#endregion Generated
