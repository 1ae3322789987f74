/*
 * Base for collections of CoreObjectIdentifierEx that can be counted, enumerated, cleared and
 * cloned. Subclasses supply those members, and the base routes the non-generic enumerator and
 * ToString through them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer.Collections
{
    public abstract class DataObjectCollection : IReadOnlyCollection<CoreObjectIdentifierEx>, ICloneable
    {
        public abstract IEnumerator<CoreObjectIdentifierEx> GetEnumerator();

        public abstract int Count { get; }
        public abstract bool Contains(CoreObjectIdentifierEx identifier);
        public abstract void Clear();
        public abstract object Clone ();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// An instance holding three entries prints as "AssociatedDataObjectCollection Count=3".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} Count={1}", GetType().Name, Count);
        }
    }
}
