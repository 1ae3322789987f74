/*
 * Combines an object identifier and an integer index into one value-type key. Comparing against a
 * boxed object goes through the typed Equals overload, and the debugger view and ToString show the
 * same identifier[index] text.
 */
using System;
using System.Diagnostics;

using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer;

[DebuggerDisplay("{Identifier}[{Index}]")]
public readonly partial struct DataCollectionKey : IEquatable<DataCollectionKey>
{
    public readonly CoreObjectIdentifier Identifier;
    public readonly int Index;

    public DataCollectionKey(
        CoreObjectIdentifier identifier,
        int index)
    {
        this.Identifier = identifier;
        this.Index = index;
    }

    public override bool Equals(object? obj)
    {
        // Null or any object that is not a DataCollectionKey compares unequal.
        if (obj is DataCollectionKey key)
        {
            return Equals(key);
        }

        return false;
    }

    public override string ToString()
    {
        return $"{this.Identifier}[{this.Index}]";
    }
}
