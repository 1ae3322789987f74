/*
 * Builds FullMdm-side objects (search scopes, scope expressions, viewpoint tables and groups,
 * collection members) around objects of the wrapper model. Most Create methods go through Ensure.
 * Ensure looks up the FullMdm ApiObjectIdentifier of the wrapped object in _cache and calls Add
 * with the creation delegate only when nothing is found there. Every created object is given the
 * shared _subscriptionsManager, ObjectIdMapper and _registry. Double property values shown in a
 * measure unit get their own identifiers, stored in _doublePropValueIdentifiers, so the same value
 * and unit pair keeps the same identifier.
 */
using System;
using Welletec.Polynom.Common;
using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
  public partial class FullMdmFactory : IFullMdmFactory, IWrappingFactory, IDisposable
  {
    /// <summary>
    /// A new member is built on every call and is not placed in _cache, so two calls with the same
    /// collection give two separate members.
    /// </summary>
    public ICollectionWrappingMember<TResult> CreateCollectionMember<TSource, TResult>(IModelCollection<TSource> collection, object owner, string propertyName = null)
    {
      return new CollectionWrappingMember<TSource, TResult>(collection, _subscriptionsManager, this, owner, propertyName);
    }

    /// <summary>
    /// Maps the wrapped object to its FullMdm identifier and looks it up in _cache. The creation
    /// delegate runs only when the lookup returns null, and the new object is then added under that
    /// identifier. The same identifier is mapped again inside Add.
    /// </summary>
    TFullMdmModel Ensure<TFullMdmModel>(IIdentificable identificable, Func<TFullMdmModel> creationFunc) where TFullMdmModel : class, IApiObject
    {
      var obj = FullMdmCommonFunctions.Get<TFullMdmModel>(ObjectIdMapper.GetFullMdmApiObjectIdentifier(identificable), _cache);
      if (obj == null)
        obj = Add(identificable, creationFunc);
      return obj;
    }

    /// <summary>
    /// Same lookup-or-create as the overload above, for callers that already hold the identifier.
    /// </summary>
    TFullMdmModel Ensure<TFullMdmModel>(ApiObjectIdentifier apiObjectIdentifier, Func<TFullMdmModel> creationFunc) where TFullMdmModel : class, IApiObject
    {
      var obj = FullMdmCommonFunctions.Get<TFullMdmModel>(apiObjectIdentifier, _cache);
      if (obj == null)
        obj = Add(apiObjectIdentifier, creationFunc);

      return obj;
    }

    /// <summary>
    /// A null identificable gives default, which is null for reference types, without running the
    /// delegate or touching the cache.
    /// </summary>
    TFullMdmModel Add<TFullMdmModel>(IIdentificable identificable, Func<TFullMdmModel> creationFunc) where TFullMdmModel : IApiObject
    {
      if (identificable == null)
        return default;

      var apiObjIdentifier = ObjectIdMapper.GetFullMdmApiObjectIdentifier(identificable);
      return Add(apiObjIdentifier, creationFunc);
    }

    /// <summary>
    /// Passes the same _cache that Ensure reads from. An object added here is the one a later
    /// Ensure with the same identifier looks up.
    /// </summary>
    TFullMdmModel Add<TFullMdmModel>(ApiObjectIdentifier apiObjectIdentifier, Func<TFullMdmModel> creationFunc) where TFullMdmModel : IApiObject
    {
      return FullMdmCommonFunctions.Add(apiObjectIdentifier, creationFunc, _cache);
    }

    #region FullTextSearchScope
    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFullTextSearchScope CreateFullTextSearchScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText.IFullTextSearchScope wrapperFullTextSearchScope)
    {
      // One FullTextSearchScope per wrapped scope identifier: a repeated call returns the cached
      // object instead of a new one.
      return Ensure<FullTextSearchScope>(wrapperFullTextSearchScope, () => new FullTextSearchScope(wrapperFullTextSearchScope, _subscriptionsManager, ObjectIdMapper, _registry));
    }

    /// <summary>
    /// Unlike the other scope factories, this one skips Ensure and the cache and builds a new
    /// AllStandardReferencesScope on every call.
    /// </summary>
    IAllStandardReferencesScope CreateAllStandardReferences(
      Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IAllStandardReferences allStandardReferences)
    {
      return new AllStandardReferencesScope(allStandardReferences, _subscriptionsManager, ObjectIdMapper, _registry);
    }
    #endregion

    #region ScopeExpressions
    /// <summary>
    /// Each scope expression below follows the same pattern: it is cached by the identifier of the
    /// wrapped scope, and its constructor receives the subscriptions manager, mapper and registry
    /// in that order.
    /// </summary>
    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IExceptPropertyOwnerScope CreateExceptPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IExceptPropertyOwnerScope wrapperExceptPropertyOwnerScope)
    {
      return Ensure<ExceptPropertyOwnerScope>(wrapperExceptPropertyOwnerScope, () => new ExceptPropertyOwnerScope(wrapperExceptPropertyOwnerScope, _subscriptionsManager, ObjectIdMapper, _registry));
    }
    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IIntersectPropertyOwnerScope CreateIntersectPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IIntersectPropertyOwnerScope wrapperIntersectPropertyOwnerScope)
    {
      return Ensure<IntersectPropertyOwnerScope>(wrapperIntersectPropertyOwnerScope, () => new IntersectPropertyOwnerScope(wrapperIntersectPropertyOwnerScope, _subscriptionsManager, ObjectIdMapper, _registry));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkedWithPropertyOwnerScope CreateLinkedWithPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkedWithPropertyOwnerScope wrapperLinkedWithPropertyOwnerScope)
    {
      return Ensure<LinkedWithPropertyOwnerScope>(wrapperLinkedWithPropertyOwnerScope, () => new LinkedWithPropertyOwnerScope(wrapperLinkedWithPropertyOwnerScope, _subscriptionsManager, ObjectIdMapper, _registry));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUnionPropertyOwnerScope CreateUnionPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IUnionPropertyOwnerScope wrapperUnionPropertyOwnerScope)
    {
      return Ensure<UnionPropertyOwnerScope>(wrapperUnionPropertyOwnerScope, () => new UnionPropertyOwnerScope(wrapperUnionPropertyOwnerScope, _subscriptionsManager, ObjectIdMapper, _registry));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.INamedPropertyOwnerScope wrapperNamedPropertyOwnerScope)
    {
      return Ensure<NamedPropertyOwnerScope>(wrapperNamedPropertyOwnerScope, () => new NamedPropertyOwnerScope(wrapperNamedPropertyOwnerScope, _subscriptionsManager, ObjectIdMapper, _registry));
    }
    #endregion

    /// <summary>
    /// Without a measure unit, the mapped identifier of the property value itself is returned. With
    /// a unit, the value and unit identifiers together form a DoubleIdentifier key. A stored
    /// identifier is reused for that key, or a new one is allocated, so each distinct value and
    /// unit pair gets its own identifier. The lookup relies on DoubleIdentifier's equality for
    /// matching keys.
    /// </summary>
    public ApiObjectIdentifier GetDoublePropertyValueIdentifier(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties.IDoublePropertyValue propertyValue, Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit measureUnit)
    {
      var propValueIdentifier = ObjectIdMapper.ToFullMdmApiObjectIdentifier(propertyValue.Identifier);
      if (measureUnit == null)
      {
        return propValueIdentifier;
      }

      var measureUnitIdentifier = ObjectIdMapper.ToFullMdmApiObjectIdentifier(measureUnit.Identifier);
      var doubleIdentifier = new DoubleIdentifier(propValueIdentifier, measureUnitIdentifier);
      // The check and the insert happen under one lock, so concurrent callers asking for the same
      // pair cannot each allocate a different identifier or both call Add with the same key.
      lock (_doublePropValueIdentifiers)
      {
        if (_doublePropValueIdentifiers.TryGetValue(doubleIdentifier, out var result))
        {
          return result;
        }
        else
        {
          // The new identifier keeps the object type of the property value but takes the negated
          // next id from the shared generator. For example, if the generator returns 42, the
          // result is (same type, -42).
          result = new ApiObjectIdentifier(propValueIdentifier.ObjectType, -_registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator.GetNextObjectId(ObjectTypeIndex.ApiObjects));
          _doublePropValueIdentifiers.Add(doubleIdentifier, result);
          return result;
        }
      }
    }

    /// <summary>
    /// The viewpoint-related constructors below take the registry before the subscriptions manager,
    /// which is the reverse of the order the scope constructors use.
    /// </summary>
    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint2dFactoryTable CreateViewpoint2dFactoryTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint2dFactoryTable wrapperViewpointFactoryTable)
    {
      return Ensure<Viewpoint2dFactoryTable>(wrapperViewpointFactoryTable, () => new Viewpoint2dFactoryTable(wrapperViewpointFactoryTable, _registry, _subscriptionsManager, ObjectIdMapper));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpoint3dFactoryTable CreateViewpoint3dFactoryTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpoint3dFactoryTable wrapperViewpointFactoryTable)
    {
      return Ensure<Viewpoint3dFactoryTable>(wrapperViewpointFactoryTable, () => new Viewpoint3dFactoryTable(wrapperViewpointFactoryTable, _registry, _subscriptionsManager, ObjectIdMapper));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointFactoryTableRow CreateViewpointFactoryTableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow wrapperViewpointFactoryTableRow)
    {
      return Ensure<ViewpointFactoryTableRow>(wrapperViewpointFactoryTableRow, () => new ViewpointFactoryTableRow(wrapperViewpointFactoryTableRow, _registry, _subscriptionsManager, ObjectIdMapper));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup CreateViewpointGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointGroup wrapperViewpointGroup)
    {
      return Ensure<ViewpointGroup>(wrapperViewpointGroup, () => new ViewpointGroup(wrapperViewpointGroup, _registry, _subscriptionsManager, ObjectIdMapper));
    }

    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointTableDefinition CreateViewpointTableDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition wrapperViewpointTableDefinition)
    {
      return Ensure<ViewpointTableDefinition>(wrapperViewpointTableDefinition, () => new ViewpointTableDefinition(wrapperViewpointTableDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
    }

    /// <summary>
    /// Wraps a newly created collection member, not a cached one, in a SoftReference with a
    /// TimeSpan of 30 seconds. Each call yields a separate member and reference.
    /// </summary>
    public SoftReference<ICollectionWrappingMember<TResult>> CreateSoftCollectionMember<TSource, TResult>(IModelCollection<TSource> collection, object owner, string propertyName)
    {
      return new SoftReference<ICollectionWrappingMember<TResult>>(CreateCollectionMember<TSource, TResult>(collection, owner, propertyName), TimeSpan.FromSeconds(30));
    }
  }
}
