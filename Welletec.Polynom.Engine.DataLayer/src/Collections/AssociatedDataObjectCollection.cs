/*
 * Keeps a dictionary from one CoreObjectIdentifierEx to another and exposes it through the
 * associated-collection contract. Enumeration yields the mapped values, while Contains, Remove and
 * Count work on the keys. Replace is the one operation that rewrites a key: it rebuilds the key to
 * match the transient flag of the new value. The position-based members throw
 * NotSupportedException, so callers must reach entries by key. Clone passes the current pairs to
 * the private constructor.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer.Collections
{
    public class AssociatedDataObjectCollection : BaseAssociatedDataObjectCollection
    {
        private readonly ManagedDictionary<CoreObjectIdentifierEx, CoreObjectIdentifierEx> _objectIdentifiers;

        public AssociatedDataObjectCollection(int capacity = 0)
        {
            _objectIdentifiers = new ManagedDictionary<CoreObjectIdentifierEx, CoreObjectIdentifierEx>(capacity, false);
        }

        private AssociatedDataObjectCollection(IEnumerable<KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>> objectIdentifiers)
        {
            // Clone uses this constructor to build a new instance from the current key/value
            // pairs.
            _objectIdentifiers = objectIdentifiers.ToManagedDictionary(t => t.Key, t=>t.Value, false);
        }

        public override bool TryGetValue(CoreObjectIdentifierEx key, out CoreObjectIdentifierEx value)
        {
            return _objectIdentifiers.TryGetValue(key, out value);
        }

        public override void Add(CoreObjectIdentifierEx identifier, CoreObjectIdentifierEx dataObjectIdentifier)
        {
            _objectIdentifiers.Add(identifier, dataObjectIdentifier);
        }

        /// <summary>
        /// This yields the values, not the keys, so a foreach over the collection returns the
        /// associated identifiers, while Contains tests keys.
        /// </summary>
        public override IEnumerator<CoreObjectIdentifierEx> GetEnumerator()
        {
            return _objectIdentifiers.Values.GetEnumerator();
        }

        /// <summary>
        /// This returns the backing dictionary itself rather than a snapshot, so later Add, Remove
        /// or Replace calls show through to the caller.
        /// </summary>
        public override IEnumerable<KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>> AsKeyValuePairs()
        {
            return _objectIdentifiers;
        }

        public override void Replace(CoreObjectIdentifierEx oldIndextifierEx, CoreObjectIdentifierEx newIndentifierEx)
        {
            // The loop looks for the first pair whose value equals the old identifier. If no value
            // matches, nothing changes.
            foreach (var pair in _objectIdentifiers)
            {
                if (pair.Value.Equals(oldIndextifierEx))
                {
                    _objectIdentifiers.Remove(pair.Key);
                    // The new key keeps the old key's Identifier but takes IsTransient from the
                    // new value. For example, key (X, transient) with the new value non-transient
                    // becomes key (X, non-transient).
                    _objectIdentifiers[new CoreObjectIdentifierEx(pair.Key.Identifier, newIndentifierEx.IsTransient)] = newIndentifierEx;
                    // Returning right after the change ends the loop, so at most one pair is
                    // replaced and the enumerator is never advanced after the dictionary is
                    // modified.
                    return;
                }
            }
        }

        public override void SetCapacity(int capacity)
        {
            _objectIdentifiers.SetCapacity(capacity);
        }

        public override CoreObjectIdentifierEx this[int index]
        {
            get { throw new NotSupportedException(); }
        }

        public override int Count
        {
            get { return _objectIdentifiers.Count; }
        }

        public override bool Contains(CoreObjectIdentifierEx identifier)
        {
            return _objectIdentifiers.ContainsKey(identifier);
        }

        public override void Clear()
        {
            _objectIdentifiers.Clear();
        }

        public override object Clone()
        {
            // The cast makes the call bind to the private pair-based constructor rather than the
            // capacity one.
            return new AssociatedDataObjectCollection((IEnumerable<KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>>)_objectIdentifiers);
        }

        public override bool Remove(CoreObjectIdentifierEx identifier)
        {
            return _objectIdentifiers.Remove(identifier);
        }

        public override void Move(CoreObjectIdentifierEx identifier, int index)
        {
            throw new NotSupportedException();
        }

        public override int IndexOf(CoreObjectIdentifierEx identifier)
        {
            throw new NotSupportedException();
        }

        public override KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx> GetPair(int index)
        {
            throw new NotSupportedException();
        }

        public override int IndexOfKey(CoreObjectIdentifierEx coreObjectIdentifierEx)
        {
            throw new NotSupportedException();
        }
    }
}
