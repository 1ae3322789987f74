/*
 * Declares what an associated collection adds to DataObjectCollection: identifier pairs with
 * lookup, add, remove and replace, capacity control, and position-based access. Implementations
 * may reject the positional members; AssociatedDataObjectCollection throws NotSupportedException
 * for all of them.
 */
using System.Collections.Generic;
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer.Collections
{
    public abstract class BaseAssociatedDataObjectCollection : DataObjectCollection
    {
        public abstract IEnumerable<KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>> AsKeyValuePairs();
        /// <summary>
        /// In the shown implementation, the pair whose value equals the old identifier gets the new
        /// value, and its key is rebuilt to carry the new value's transient flag.
        /// </summary>
        public abstract void Replace(CoreObjectIdentifierEx oldIndextifierEx, CoreObjectIdentifierEx newIndentifierEx);
        public abstract void SetCapacity(int capacity);
        public abstract CoreObjectIdentifierEx this[int index] { get; }
        public abstract bool TryGetValue(CoreObjectIdentifierEx key, out CoreObjectIdentifierEx value);
        public abstract void Add(CoreObjectIdentifierEx identifier, CoreObjectIdentifierEx dataObjectIdentifier);
        public abstract bool Remove(CoreObjectIdentifierEx identifier);
        public abstract void Move(CoreObjectIdentifierEx identifier, int index);
        public abstract int IndexOf(CoreObjectIdentifierEx identifier);
        public abstract KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx> GetPair(int index);
        public abstract int IndexOfKey (CoreObjectIdentifierEx coreObjectIdentifierEx);
    }
}
