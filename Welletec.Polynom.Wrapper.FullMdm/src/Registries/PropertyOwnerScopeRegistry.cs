/*
 * Turns a property owner scope into API-level objects. GetEnumerable maps the requested type to an
 * ObjectType, fetches the scope items of the matching wrapper interface, flattens them and wraps
 * each through the registry's Factory. ToCollection places that sequence in a ModelCollection
 * bound to the registry's SubscriptionsManager.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using System.Collections.Generic;
using System.Linq;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    public class PropertyOwnerScopeRegistry : IPropertyOwnerScopeRegistry
    {
        /// <summary>
        /// Read at use time for Factory and SubscriptionsManager, so Register on the registry must
        /// have run before results are enumerated.
        /// </summary>
        private readonly IFullMdmRegistry _registry;

        public PropertyOwnerScopeRegistry(IFullMdmRegistry registry)
        {
            _registry = registry;
        }

        public IEnumerable<T> GetEnumerable<T>(IPropertyOwnerScope propertyOwnerScope) where T : class, IPropertyOwner
        {
            // An unsupported T fails here, before anything is fetched from the scope.
            var objectType = GetObjectType(typeof(T));
            DynamicEnumerable<Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner> dynamicEnumerable;
            switch (objectType)
            {
                case ObjectType.Element:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.StandardReferences.IElement>(propertyOwnerScope);
                    break;
                case ObjectType.Document:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.Documents.IDocument>(propertyOwnerScope);
                    break;
                case ObjectType.File:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.Documents.IFile>(propertyOwnerScope);
                    break;
                case ObjectType.Viewpoint:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint>(propertyOwnerScope);
                    break;
                case ObjectType.Group:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.StandardReferences.IGroup>(propertyOwnerScope);
                    break;
                case ObjectType.LinkInstance:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.Links.ILinkInstance>(propertyOwnerScope);
                    break;
                case ObjectType.InterfacePropertyOwner:
                    dynamicEnumerable = GetDynamicEnumerable<Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner>(propertyOwnerScope);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(objectType));
            }

            // Lazy: each item is created through Factory during enumeration, and the cast to T
            // throws if the factory returns another type.
            return dynamicEnumerable.Select(@dynamic =>
            {
                return (T)_registry.Factory.Create(@dynamic);
            });
        }

        public IModelCollection<T> ToCollection<T>(IPropertyOwnerScope propertyOwnerScope) where T : class, IPropertyOwner
        {
            var enumerable = GetEnumerable<T>(propertyOwnerScope);
            // Bound to the registry's current subscriptions manager, which is null when its object
            // space is null.
            var coll = new ModelCollection<T>(_registry.SubscriptionsManager);
            coll.Assign(enumerable);
            
            return coll;
        }

        private DynamicEnumerable<Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner> GetDynamicEnumerable<T>(IPropertyOwnerScope propertyOwnerScope) where T : class, Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner
        {
            // A new cache object per call, so no cached scope data is shared between calls.
            var cacheInfo = new ScopeTemporaryCacheInformation();
            // GetScopeItems yields nested sequences, and SelectMany flattens them in order; for
            // example, inner sequences of 2 and 3 items give one sequence of 5.
            return new DynamicEnumerable<Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner>(propertyOwnerScope.GetScopeItems<T>(cacheInfo).SelectMany(t => t));
        }

        
        /// <summary>
        /// Tests run in order and the first match wins, so a type implementing both IElement and
        /// IDocument maps to Element. IPropertyOwner is tested last as the general case. Every T
        /// accepted by GetEnumerable implements it, so the final throw is reached only for other
        /// types.
        /// </summary>
        private ObjectType GetObjectType(Type type)
        {
            if (typeof(IElement).IsAssignableFrom(type))
            {
                return ObjectType.Element;
            }
            if (typeof(IDocument).IsAssignableFrom(type))
            {
                return ObjectType.Document;
            }
            if (typeof(IFile).IsAssignableFrom(type))
            {
                return ObjectType.File;
            }
            if (typeof(IViewpoint).IsAssignableFrom(type))
            {
                return ObjectType.Viewpoint;
            }
            if (typeof(IGroup).IsAssignableFrom(type))
            {
                return ObjectType.Group;
            }
            if (typeof(ILinkInstance).IsAssignableFrom(type))
            {
                return ObjectType.LinkInstance;
            }
            if (typeof(IPropertyOwner).IsAssignableFrom(type))
            {
                return ObjectType.InterfacePropertyOwner;
            }
            throw new ArgumentOutOfRangeException(nameof(type));
        }
    }
}
