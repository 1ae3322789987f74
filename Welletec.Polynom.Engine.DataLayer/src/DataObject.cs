/*
 * Holds the member values of one runtime object in a dictionary keyed by member index, and every
 * access locks that dictionary. SetValue compresses big string, text, binary and picture values of
 * at least 128 bytes when that makes them smaller. Such a value is stored as a pair: a weak
 * reference to the original and the compressed bytes. InnerGetValue serves every read: it returns
 * the live object if it still exists, otherwise it decompresses and rebuilds it. Equality and
 * hashing depend only on the identifier, not on the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Welletec.Polynom.Common.Compress;
using Welletec.Polynom.Common.Internator;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer;

public class DataObject
{
    /// <summary>
    /// A missing key means the member is not loaded, while a key holding null means it is loaded
    /// with a null value. Each entry is either the plain value or a Tuple of WeakReference and
    /// compressed bytes.
    /// </summary>
    private readonly Dictionary<short, object?> _memberValues;

    /// <summary>
    /// Size in bytes of the encoded value, below which compression is not attempted.
    /// </summary>
    private const int MinAbleToCompressSize = 128;

    internal DataObject(
        CoreObjectIdentifier identifier,
        IRunTimeClass runTimeClass,
        bool isPermanent)
    {
        this.Identifier = identifier;
        this.RunTimeClass = runTimeClass;
        this.IsPermanent = isPermanent;
        _memberValues = new Dictionary<short, object?>();
    }

    /// <summary>
    /// Builds the identifier from the runtime class's TypeId, read through an IIdentificable cast,
    /// paired with the given objectId.
    /// </summary>
    internal DataObject(
        int objectId,
        IRunTimeClass runTimeClass,
        bool isPermanent)
        : this(CoreObjectIdentifier.Create(((IIdentificable)runTimeClass).TypeId, objectId), runTimeClass, isPermanent)
    {
    }

    internal DataObject(DataObject dataObject)
        : this(dataObject.Identifier, dataObject.RunTimeClass, dataObject.IsPermanent)
    {
        // Replaces the empty dictionary made by the chained constructor with a shallow copy.
        // Compressed tuples are shared, so a value rebuilt through one copy becomes visible to the
        // other.
        _memberValues = new Dictionary<short, object?>(dataObject._memberValues);
    }

    /// <summary>
    /// Идентификатор совокупность типа и объекта
    /// </summary>
    public CoreObjectIdentifier Identifier { get; }

    /// <summary>
    /// Класс, описывающий объект данных
    /// </summary>
    public IRunTimeClass RunTimeClass { get; }

    /// <summary>
    /// Постоянный выходной объект, то есть вернется клиенту в любом случае
    /// </summary>
    public bool IsPermanent { get; }

    // Идентификатор типа объекта
    public int TypeId
    {
        get { return this.Identifier.TypeId; }
    }

    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    public int ObjectId
    {
        get { return this.Identifier.ObjectId; }
    }

    public bool IsLoadedValue(IRunTimeClassifierMember member)
    {
        return IsLoadedValue(member.Index);
    }

    public bool IsLoadedValue(short index)
    {
        // Returns true even when the stored value is null.
        lock (_memberValues) { return _memberValues.ContainsKey(index); }
    }

    /// <summary>
    /// A plain value passes through unchanged. For a compressed entry the weak target is returned
    /// while it is alive. Otherwise, for example after a collection reclaims a 500-byte string, the
    /// bytes are decompressed and decoded as UTF-8. The string is interned, and the result is
    /// cached again in the same weak reference.
    /// </summary>
    private static object? InnerGetValue(IRunTimeClassifierMember member, object? value)
    {
        if (value is not Tuple<WeakReference, byte[]> tuple)
        {
            return value;
        }

        value = tuple.Item1.Target;
        if (value is not null)
        {
            return value;
        }

        var binary = Compressor.Decompress(tuple.Item2);

        // Only SetValue creates tuples, and only for IRunTimePrimitiveAttribute members, so the
        // cast matches how the entry was stored.
        object result = ((IRunTimePrimitiveAttribute)member).DataType switch
        {
            RunTimePrimitiveDataType.String or
            RunTimePrimitiveDataType.Text => StringInternator.Instance.Add(Encoding.UTF8.GetString(binary)),

            RunTimePrimitiveDataType.Binary or
            RunTimePrimitiveDataType.Picture => binary,

            _ => throw new ArgumentOutOfRangeException(nameof(value))
        };

        // Reattaching the result lets later reads skip decompression until the garbage collector
        // reclaims the value again.
        tuple.Item1.Target = result;

        return result;
    }

    public object? GetValue(IRunTimeClassifierMember member)
    {
        lock (_memberValues)
        {
            // The dictionary indexer throws KeyNotFoundException for an unloaded member, whereas
            // TryGetValue reports it with false.
            return InnerGetValue(member, _memberValues[member.Index]);
        }
    }

    public object? GetValue(short index)
    {
        // The index is resolved to its member first, so decompression can use the member's data
        // type.
        return GetValue(RunTimeClass[index]);
    }

    public bool TryGetValue(IRunTimeClassifierMember member, out object? value)
    {
        lock (_memberValues)
        {
            if (_memberValues.TryGetValue(member.Index, out var v))
            {
                value = InnerGetValue(member, v);
                return true;
            }
            value = null;
            return false;
        }
    }

    public void SetValue(
        IRunTimeClassifierMember member,
        object? value)
    {
        lock (_memberValues)
        {
            // Only non-null values of attributes marked as big data types are considered for
            // compression.
            if (value is not null &&
                member is IRunTimePrimitiveAttribute att &&
                att.IsBigDataType)
            {
                var binary = att.DataType switch
                {
                    RunTimePrimitiveDataType.String or
                    RunTimePrimitiveDataType.Text => Encoding.UTF8.GetBytes((string)value),

                    RunTimePrimitiveDataType.Binary or
                    RunTimePrimitiveDataType.Picture => (byte[])value,

                    _ => throw new ArgumentOutOfRangeException(nameof(value))
                };

                // Example: 100 bytes of text is stored as is. 500 bytes that compress to 80 are
                // stored as a tuple. 500 bytes that compress to 520 fall through and are stored
                // plainly.
                if (binary.Length >= MinAbleToCompressSize)
                {
                    var data = Compressor.Compress(binary);
                    if (data.Length < binary.Length)
                    {
                        // The weak reference lets the garbage collector reclaim the expanded
                        // value, while the compressed bytes stay in the dictionary as the lasting
                        // copy.
                        _memberValues[member.Index] = new Tuple<WeakReference, byte[]>(new WeakReference(value), data);
                        return;
                    }
                }
            }

            // Reached by null values, other member kinds, values under the threshold and values
            // that compression does not shrink.
            _memberValues[member.Index] = value;
        }
    }

    internal void SetValue(
        short memberIndex,
        object? value)
    {
        SetValue(RunTimeClass[memberIndex], value);
    }

    internal void ResetValue(
        short memberIndex)
    {
        // Removing the entry makes the member unloaded again, so IsLoadedValue returns false and
        // GetValue throws.
        lock (_memberValues)
        { _memberValues.Remove(memberIndex); }
    }

    public override bool Equals(object? obj)
    {
        // Two data objects with the same identifier are equal even when their loaded values
        // differ.
        return obj is DataObject dataObject && Equals(dataObject);
    }

    private bool Equals(DataObject other)
    {
        return Identifier.Equals(other.Identifier);
    }

    public override int GetHashCode()
    {
        return Identifier.GetHashCode();
    }

    public IEnumerable<KeyValuePair<IRunTimeClassifierMember, object?>> LoadedValues
    {
        get
        {
            lock (_memberValues)
            {
                // The list is filled while the lock is held, so callers enumerate a snapshot
                // rather than the live dictionary. Compressed values are expanded through
                // InnerGetValue.
                var result = new List<KeyValuePair<IRunTimeClassifierMember, object?>>(_memberValues.Count);
                result.AddRange(_memberValues
                    // Получаем члена класса и значение
                    .Select(pair => new { member = RunTimeClass[pair.Key], pair })
                    // Оставляем только атрибуты и не массивные роли
                    .Where(q => q.member is not IRunTimeRole role || !role.IsMultiple)
                    // Преобразуем к виду член-значение
                    .Select(q => new KeyValuePair<IRunTimeClassifierMember, object?>(q.member, InnerGetValue(q.member, q.pair.Value))));
                return result;
            }
        }
    }
}
