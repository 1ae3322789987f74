using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	internal partial class SessionObjects
	{
		/// <summary>
		/// A named scope over the given owners; the scopes package of the model makes it.
		/// </summary>
		public INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(IEnumerable<IPropertyOwner> owners, string name = null)
		{
			var wrapperScope = Registry.PropertiesModelRegistry.ScopesPackageRegistry.CreateNamedPropertyOwnerScope(
				owners.Select(owner => owner.WrapperPropertyOwner).ToList(), name);
			return Registry.Factory.CreateNamedPropertyOwnerScope(wrapperScope);
		}

		/// <summary>
		/// A named scope over the owners the given scope holds now.
		/// </summary>
		public INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(IPropertyOwnerScope scope, string name = null)
		{
			return CreateNamedPropertyOwnerScope(scope.GetEnumerable<IPropertyOwner>(), name);
		}

		/// <summary>
		/// The items are taken once, when the collection is made, as in
		/// <see cref="Registries.PropertyOwnerScopeRegistry.ToCollection{T}"/>.
		/// </summary>
		public IModelCollection<T> ToCollectionFromEnumerable<T>(IEnumerable<T> enumerable) where T : class, IApiObject
		{
			var collection = new ModelCollection<T>(Registry.SubscriptionsManager);
			collection.Assign(enumerable);
			return collection;
		}

		public IWideOperation CreateWideOperation()
		{
			return new WideOperation();
		}

		/// <summary>
		/// Realized on the server, as the other members marked so.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public string SplitTcsLocation(string location)
		{
			throw new NotImplementedException();
		}

		/// <inheritdoc cref="SplitTcsLocation"/>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public void PrepareSubscribe()
		{
			throw new NotImplementedException();
		}

		/// <inheritdoc cref="SplitTcsLocation"/>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public void CompleteSubscribe()
		{
			throw new NotImplementedException();
		}
	}
}
