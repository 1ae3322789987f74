/*
 * Keeps an ordered list of associated data object identifiers in two dictionaries that share the
 * same keys: one maps each key to its data object identifier, the other maps it to a zero-based
 * position. Reads that need order sort the position map by value, then look each key up in the
 * first map. Positional lookups scan the position map for a matching value. Remove closes the gap
 * by decrementing every later position, and Insert opens one by incrementing every position at or
 * after the target, so Move is a Remove followed by an Insert.
 */
using Welletec.Polynom.Engine.Common.Identificable;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using System.Diagnostics.CodeAnalysis;

namespace Welletec.Polynom.Engine.DataLayer.Collections
{
    public class OrderedAssociatedDataObjectCollection : BaseAssociatedDataObjectCollection
    {
        /// <summary>
        /// Maps each key to its data object identifier; every write updates this map and _sortOrder
        /// together so their key sets stay equal.
        /// </summary>
        private readonly ManagedDictionary<CoreObjectIdentifierEx, CoreObjectIdentifierEx> _objectIdentifiers;
        /// <summary>
        /// Maps each key to its position; Remove and Insert keep the positions contiguous.
        /// </summary>
        private readonly ManagedDictionary<CoreObjectIdentifierEx, int> _sortOrder;

        public OrderedAssociatedDataObjectCollection(int capacity = 0)
        {
            _objectIdentifiers = new ManagedDictionary<CoreObjectIdentifierEx, CoreObjectIdentifierEx>(capacity, false);
            _sortOrder = new ManagedDictionary<CoreObjectIdentifierEx, int>(capacity, false);
        }

        /// <summary>
        /// Used by Clone; builds new dictionaries from the given pairs.
        /// </summary>
        private OrderedAssociatedDataObjectCollection(IEnumerable<KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>> objectIdentifiers,
                                                      IEnumerable<KeyValuePair<CoreObjectIdentifierEx, int>> sortOrder)
        {
            _objectIdentifiers = objectIdentifiers.ToManagedDictionary(t => t.Key, t => t.Value, false);
            _sortOrder = sortOrder.ToManagedDictionary(t => t.Key, t => t.Value, false);
        }

        /// <summary>
        /// Stores the given position as is; positions already held by other entries are not
        /// shifted.
        /// </summary>
        public void Add(CoreObjectIdentifierEx identifier, CoreObjectIdentifierEx dataObjectIdentifier, int index)
        {
            _objectIdentifiers.Add(identifier, dataObjectIdentifier);
            _sortOrder.Add(identifier, index);
        }

        public override IEnumerator<CoreObjectIdentifierEx> GetEnumerator()
        {
            if (_sortOrder is not null)
            {
                // Sorting by position yields values in list order; e.g. positions {A:1, B:0}
                // enumerate B's value, then A's.
                return _sortOrder.OrderBy(t => t.Value).Select(t => _objectIdentifiers[t.Key]).GetEnumerator();
            }
            return _objectIdentifiers.Values.GetEnumerator();
        }

        public override IEnumerable<KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>> AsKeyValuePairs()
        {
            return _sortOrder.OrderBy(t => t.Value).Select(t => new KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx>(t.Key, _objectIdentifiers[t.Key]));
        }

        /// <summary>
        /// Only the first entry whose value matches is rewritten. The key is rebuilt with the new
        /// transient flag, and its position in the order map is moved to the rebuilt key.
        /// </summary>
        public override void Replace(CoreObjectIdentifierEx oldIndextifierEx, CoreObjectIdentifierEx newIndentifierEx)
        {
            foreach (var (key, value) in _objectIdentifiers)
            {
                if (value.Equals(oldIndextifierEx))
                {
                    _objectIdentifiers.Remove(key);
                    var newKey = new CoreObjectIdentifierEx(key.Identifier, newIndentifierEx.IsTransient);
                    _objectIdentifiers[newKey] = newIndentifierEx;
                    _sortOrder.Remove(key, out int position);
                    _sortOrder[newKey] = position;
                    break;
                }
            }
        }

        public override void SetCapacity(int capacity)
        {
            _objectIdentifiers.SetCapacity(capacity);
            _sortOrder.SetCapacity(capacity);
        }

        /// <summary>
        /// Finds the key whose position equals index by a linear scan, then returns its data object
        /// identifier.
        /// </summary>
        public override CoreObjectIdentifierEx this[int index] => _objectIdentifiers[_sortOrder.FirstOrDefault(t => t.Value == index).Key];

        public override bool TryGetValue(CoreObjectIdentifierEx key, [NotNullWhen(true)] out CoreObjectIdentifierEx value)
        {
            return _objectIdentifiers.TryGetValue(key, out value);
        }

        public override void Add(CoreObjectIdentifierEx identifier, CoreObjectIdentifierEx dataObjectIdentifier)
        {
            // Appends at the end: with three entries, the new one gets position 3.
            Add(identifier, dataObjectIdentifier, _objectIdentifiers.Count);
        }

        public override int Count => _objectIdentifiers.Count;

        public override bool Contains(CoreObjectIdentifierEx identifier)
        {
            return _objectIdentifiers.ContainsKey(identifier);
        }

        public override void Clear()
        {
            _objectIdentifiers.Clear();
            _sortOrder.Clear();
        }

        public override object Clone()
        {
            // The copy gets its own dictionaries, so later adds or removes on either collection do
            // not affect the other.
            return new OrderedAssociatedDataObjectCollection(_objectIdentifiers, _sortOrder);
        }

        public override bool Remove(CoreObjectIdentifierEx identifier)
        {
            bool result = _objectIdentifiers.Remove(identifier);
            if (!result)
            {
                return false;
            }
            // Later positions move down by one; removing position 1 from {A:0, B:1, C:2} leaves
            // {A:0, C:1}.
            _sortOrder.Remove(identifier, out int index);

            // ToList snapshots the matching entries before writing back to the dictionary being
            // filtered.
            foreach (KeyValuePair<CoreObjectIdentifierEx, int> kv in _sortOrder.Where(t => t.Value > index).ToList())
            {
                var (key, value) = kv;
                _sortOrder[key] = value - 1;
            }
            return true;
        }

        public override void Move(CoreObjectIdentifierEx key, int index)
        {
            if (index < 0)
            {
                return;
            }
            // The clamp uses the count before the removal below, so Count-1 becomes exactly the
            // append position once Remove has run.
            if (index >= _sortOrder.Count)
            {
                index = _sortOrder.Count - 1;
            }
            if (key.IsEmpty)
            {
                return;
            }
            // Example: from {A:0, B:1, C:2}, Move(A, 2) first removes A to leave {B:0, C:1};
            // Insert at 2 shifts nothing, so the order becomes B, C, A.
            int oldIndex = _sortOrder[key];
            if (index == oldIndex)
            {
                return;
            }
            var identifier = _objectIdentifiers[key];
            Remove(key);
            Insert(key, identifier, index);
        }

        public override int IndexOf(CoreObjectIdentifierEx identifier)
        {
            // Matches on the data object identifier rather than the key, scanning all entries and
            // using only the first match.
            var indentifier = _objectIdentifiers.FirstOrDefault(t => t.Value.Equals(identifier)).Key;
            return _sortOrder.GetValueOrDefault(indentifier, -1);
        }

        public override int IndexOfKey(CoreObjectIdentifierEx key)
        {
            // Returns -1 when the key is not in the collection.
            return _sortOrder.GetValueOrDefault(key, -1);
        }

        public override KeyValuePair<CoreObjectIdentifierEx, CoreObjectIdentifierEx> GetPair(int index)
        {
            var key = _sortOrder.FirstOrDefault(t => t.Value == index).Key;
            return new(key, _objectIdentifiers[key]);
        }

        private void Insert(CoreObjectIdentifierEx key, CoreObjectIdentifierEx identifierEx, int index)
        {
            // Every position at or after index moves up by one before the new key takes index;
            // e.g. inserting at 1 into {A:0, B:1} gives {A:0, new:1, B:2}.
            foreach (KeyValuePair<CoreObjectIdentifierEx, int> kv in _sortOrder.Where(t => t.Value >= index).OrderByDescending(t => t.Value).ToList())
            {
                var (shiftedKey, value) = kv;
                _sortOrder[shiftedKey] = value + 1;
            }
            _sortOrder[key] = index;
            _objectIdentifiers[key] = identifierEx;
        }
    }
}
