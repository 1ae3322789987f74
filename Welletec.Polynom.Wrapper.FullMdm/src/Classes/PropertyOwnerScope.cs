/*
 * Adapts a scope object from the properties-extension model to the FullMdm API. Except, Intersect,
 * Union and LinkedWith unwrap the argument scope, run the operation on the wrapped scope, pass the
 * result to Registry.Factory.Create and cast it back to IPropertyOwnerScope. Listing items and
 * owners is handed to the registry, with this wrapper as the scope.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using System.Collections.Generic;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Runtimemodel;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	public abstract partial class PropertyOwnerScope : ApiObject, IPropertyOwnerScope
	{
		/// <summary>
		/// The wrapped scope that every operation delegates to; it is set once in the constructor.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope { get; }

		protected PropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope propertyOwnerScope, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
		: base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperPropertyOwnerScope = propertyOwnerScope;
			// Identifier is assigned only when ObjectType has a member named PropertyOwnerScope;
			// otherwise this constructor leaves it unassigned.
			if (Enum.TryParse<Enums.ObjectType>("PropertyOwnerScope", out var apiType))
			{
				Identifier = new ApiObjectIdentifier(apiType, WrapperPropertyOwnerScope.ObjectId);
			}
		}
		
		public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
		{
			// The argument is dereferenced, so a null scope throws. The hard cast throws if the
			// factory returns something that is not an IPropertyOwnerScope.
			return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.Except(scope.WrapperPropertyOwnerScope));
		}
		public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
		{
			return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.Intersect(scope.WrapperPropertyOwnerScope));
		}
		public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
		{
			return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.Union(scope.WrapperPropertyOwnerScope));
		}
		public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
		{
			// The FullMdm options enum is converted to the wrapped model's equivalent before the
			// call.
			return (IPropertyOwnerScope)Registry.Factory.Create(WrapperPropertyOwnerScope.LinkedWith(scope.WrapperPropertyOwnerScope, EnumConverter.FromLinkedWithOptions(options)));
		}
		public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
		{
			// Items whose owner is not a T become null under the as cast and are filtered out, so
			// the sequence can be shorter than the registry's item list.
			return Registry.GetPropertyOwnerScopeItems<T>(this).Select(item => item.PropertyOwner as T).Where(owner => owner != null);
		}
		public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
		{
			return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
		}
	}
}
