using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Adapter over a model link. It is also a property owner scope, but set operations on scopes
    /// are left to the server side and only enumeration, containment and collection conversion run
    /// locally.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Link : ApiObject, ILink
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Link" /> class.
        /// </summary>
        /// <param name="wrapperLink">The wrapper link.</param>
        /// <param name="registry">The registry.</param>
        /// <param name="subscriptionsManager">The subscriptions manager.</param>
        /// <param name="objectIdMapper">The object identifier mapper.</param>
        public Link(Wrapper.Properties.Extensions.Model.Links.ILink wrapperLink, IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned before subscribing for the same reason as in the other adapters: the
            // subscriber reads this property.
            this.WrapperLink = wrapperLink;
            // Keeps this object in step with changes raised by the wrapped link.
            this.MainPropertySubscriber.SubscribeTo(this.WrapperLink);

            // The type comes from the class name; a mismatch with ObjectType leaves Identifier
            // unset without an error.
            ObjectType objectType;
            if (Enum.TryParse(nameof(Link), out objectType))
            {
                this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperLink.ObjectId);
            }
        }
        #endregion

        #region Properties


        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName => ((Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName)this.WrapperLink).Name;

        /// <summary>
        /// Gets the type of the wrapper storage.
        /// </summary>
        /// <value>The type of the wrapper storage.</value>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)this.WrapperLink).StorageType);

        /// <summary>
        /// Gets the wrapper write access.
        /// </summary>
        /// <value>The wrapper write access.</value>
        public override bool WrapperWriteAccess => ((IStoreable)this.WrapperLink).WriteAccess;

        /// <summary>
        /// Gets the wrapper link.
        /// </summary>
        /// <value>The wrapper link.</value>
        public Wrapper.Properties.Extensions.Model.Links.ILink WrapperLink { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the link instance.
        /// </summary>
        /// <param name="linkable">The linkable.</param>
        /// <returns>ILinkInstance.</returns>
        public ILinkInstance GetLinkInstance(Interfaces.ILinkable linkable)
        {
            // Delegates the lookup to the linkable's own wrapper, so linkable must not be null.
            // The result is wrapped by the factory whatever it is.
            var wrapperLinkInstance = linkable.WrapperLinkable.GetLinkInstance(this.WrapperLink);
            return Registry.Factory.CreateLinkInstance(wrapperLinkInstance);
        }
        #endregion

        #region ScopeMethods

        /// <summary>
        /// Except.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>IPropertyOwnerScope.</returns>
        /// <exception cref="NotImplementedException"></exception>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Except(IPropertyOwnerScope scope)
        {
            // Marked for server realization; calling it locally always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Intersects with the specified scope.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>IPropertyOwnerScope.</returns>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Intersect(IPropertyOwnerScope scope)
        {
            return (IPropertyOwnerScope)Registry.Factory.Create(WrapperLink.Intersect(scope.WrapperPropertyOwnerScope));
        }

        /// <summary>
        /// Unions the specified scope.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>IPropertyOwnerScope.</returns>
        /// <exception cref="NotImplementedException"></exception>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope Union(IPropertyOwnerScope scope)
        {
            // Marked for server realization; calling it locally always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Linkeds the with.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="options">The options.</param>
        /// <returns>IPropertyOwnerScope.</returns>
        /// <exception cref="NotImplementedException"></exception>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope scope, LinkedWithOptions options)
        {
            // Marked for server realization; calling it locally always throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the enumerable.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>IEnumerable&lt;T&gt;.</returns>
        public IEnumerable<T> GetEnumerable<T>() where T : class, Interfaces.IPropertyOwner
        {
            // Enumeration is handled by the shared scope registry, using the wrapped link as the
            // scope.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperLink);
        }

		/// <summary>
		/// Marked for server realization, but the local body still delegates to the registry,
		/// passing this object and the simplify flag through unchanged.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, Interfaces.IPropertyOwner
        {
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }
        #endregion

        /// <summary>
        /// Returns the same value as DisplayName; both read the wrapped link's name.
        /// </summary>
        public string Name { 

            get { return ((Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName)this.WrapperLink).Name; }

            
        }

        /// <summary>
        /// Gets the link definition end.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkDefinitionEnd LinkDefinitionEnd => this.Registry.Factory.Create(this.WrapperLink.LinkDefinitionEnd) as ILinkDefinitionEnd;

        /// <summary>
        /// Gets the linked items.
        /// </summary>
        public IModelCollection<ILinkable> LinkedItems => (_linkedItemsMember ?? (_linkedItemsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Links.ILinkable, ILinkable>(this.WrapperLink.LinkedItems, this, "LinkedItems"))).Collection;

        /// <summary>
        /// Gets the linked instances.
        /// </summary>
        public IModelCollection<ILinkInstance> LinkedInstances => (_linkedInstancesMember ?? (_linkedInstancesMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Links.ILinkInstance, ILinkInstance>(this.WrapperLink.LinkedInstances, this, "LinkedInstances"))).Collection;

        /// <summary>
        /// Gets the source linked item.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkable SourceLinkedItem => this.Registry.Factory.Create(this.WrapperLink.SourceLinkedItem) as ILinkable;

        //IPropertyOwnerScope
        public Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperLink;

        //IAbleToHaveName
        public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperLink;
        /// <summary>
        /// A null owner is passed on as null rather than dereferenced, so the wrapped scope decides
        /// the result for null.
        /// </summary>
        public bool Contains(Interfaces.IPropertyOwner propertyOwner)
        {
            return ((Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope)this.WrapperLink).Contains((propertyOwner != null) ? propertyOwner.WrapperPropertyOwner : null);
        }

        /// <summary>
        /// Conversion uses the wrapped link as the scope, just as GetEnumerable does.
        /// </summary>
        public IModelCollection<T> ToCollection<T>() where T : class, Interfaces.IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperLink);
        }



        /// <summary>
        /// Created lazily on first access and then reused, so every read of the collection property
        /// returns the same wrapped collection.
        /// </summary>
        private ICollectionWrappingMember<ILinkInstance> _linkedInstancesMember;
        private ICollectionWrappingMember<ILinkable> _linkedItemsMember;


        /// <summary>
        /// Wrappers the is alive.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public override bool WrapperIsAlive()
        {
            // A null wrapped link, or one that cannot die, is reported as not alive rather than
            // throwing.
            return ((IAbleToDie)this.WrapperLink)?.IsAlive ?? false;
        }

        /// <summary>
        /// The base marking runs first, then the wrapped link is marked; a null wrapped link skips
        /// the second step.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            ((Wrapper.Common.Extensions.Model.IModelObject)this.WrapperLink)?.SignAllDerived();
        }
    }
}
