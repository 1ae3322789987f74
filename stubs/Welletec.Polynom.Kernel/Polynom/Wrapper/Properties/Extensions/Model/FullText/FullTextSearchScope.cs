// Stand-in for the catalogue engine: FullTextSearchScope, the objects a full text search found (FullText). Not the real engine.
using System.Collections.Specialized;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText
{
    /// <summary>
    /// The property owners a search found; set operations with another scope keep those that scope holds (or adds its own);
    /// the tickets' concept holds the tickets.
    /// </summary>
    public class FullTextSearchScope : IFullTextSearchScope
    {
        private readonly List<IPropertyOwner> _found;
        private readonly IConcept _ticketConcept;

        public FullTextSearchScope(IEnumerable<IPropertyOwner> found, IConcept ticketConcept)
        {
            _found = found.Distinct().ToList();
            _ticketConcept = ticketConcept;
            ObjectId = TreeElement.NextId();
        }

        public short TypeId => RunTimeModelManagerFactory.EnsureTypeId(nameof(FullTextSearchScope));

        public int ObjectId { get; }

        public bool IsAlive => true;

        public CoreObjectStorageType StorageType => CoreObjectStorageType.InMemory;

        public bool WriteAccess => false;

        public void SignAllDerived()
        {
        }

        public IEnumerable<IEnumerable<T>> GetScopeItems<T>(ScopeTemporaryCacheInformation cacheInfo) where T : class
        {
            return [_found.OfType<T>().ToList()];
        }

        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool flag)
        {
            return _found.OfType<T>().Cast<IPropertyOwner>().Select(Item).ToList();
        }

        public bool Contains(IPropertyOwner propertyOwner)
        {
            return _found.Contains(propertyOwner);
        }

        public IPropertyOwnerScope Except(IPropertyOwnerScope propertyOwnerScope)
        {
            return new FullTextSearchScope(_found.Where(owner => !Holds(propertyOwnerScope, owner)), _ticketConcept);
        }

        public IPropertyOwnerScope Intersect(IPropertyOwnerScope propertyOwnerScope)
        {
            return new FullTextSearchScope(_found.Where(owner => Holds(propertyOwnerScope, owner)), _ticketConcept);
        }

        public IPropertyOwnerScope Union(IPropertyOwnerScope propertyOwnerScope)
        {
            return new FullTextSearchScope(_found.Concat(propertyOwnerScope.GetPropertyOwnerScopeItems<IPropertyOwner>(false).Select(item => item.PropertyOwner)), _ticketConcept);
        }

        public IPropertyOwnerScope LinkedWith(IPropertyOwnerScope propertyOwnerScope, object value)
        {
            return new FullTextSearchScope([], _ticketConcept);
        }

        private bool Holds(IPropertyOwnerScope propertyOwnerScope, IPropertyOwner owner)
        {
            return propertyOwnerScope.Contains(owner) || owner is ITicket && propertyOwnerScope == _ticketConcept;
        }

        /// <summary>
        /// A found property owner, a scope item numbered as the property model's others are (so that no two share an id);
        /// which of its properties matched is not told.
        /// </summary>
        private static IPropertyOwnerScopeItem Item(IPropertyOwner propertyOwner)
        {
            var item = ModelObjectProxy.Create<IPropertyOwnerScopeItem>();
            ModelObjectProxy.Assign(item, nameof(item.PropertyOwner), propertyOwner);
            ModelObjectProxy.Assign(item, nameof(item.Properties), new NoProperties());
            return item;
        }

        private class NoProperties : IBaseCollectionWrappingMember<IProperty>
        {
            public event NotifyCollectionChangedEventHandler CollectionChanged
            {
                add { }
                remove { }
            }

            public IModelCollection<IProperty> Collection => this;

            public IEnumerator<IProperty> GetEnumerator()
            {
                return Enumerable.Empty<IProperty>().GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
