using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer.Collections;

/// <summary> Простая не упорядоченная коллекция <see cref="DataObject"/> </summary>
public class SimpleDataObjectCollection : DataObjectCollection
{
    /// <summary> Множество идентификаторов <see cref="DataObject"/> </summary>
    private readonly ManagedSet<CoreObjectIdentifierEx> _objectIdentifiers;
    /// <summary> Создает пустую простую коллекцию объектов с заданной емкостью <paramref name="capacity"/> </summary>
    public SimpleDataObjectCollection(int capacity = 0) => _objectIdentifiers = new(capacity, false);
    /// <summary> Создает простую коллекцию с копией передаваемого списка идентификаторов объектов <paramref name="objectIdentifiers"/> </summary>
    private SimpleDataObjectCollection(IReadOnlyCollection<CoreObjectIdentifierEx> objectIdentifiers) : this(objectIdentifiers.Count)
    {
        // The source is a set, so no duplicates are expected; adding one again would have no
        // effect.
        foreach (var objectIdentifier in objectIdentifiers)
            _objectIdentifiers.Add(objectIdentifier);
    }
    /// <summary> Добавляет <paramref name="identifier"/> в множество <see cref="_objectIdentifiers"/> </summary>
    public bool Add(CoreObjectIdentifierEx identifier) => _objectIdentifiers.Add(identifier);
    /// <summary> Добавляет <paramref name="identifiers"/> в множество <see cref="_objectIdentifiers"/> </summary>
    public void AddRange(IEnumerable<CoreObjectIdentifierEx> identifiers)
    {
        // An identifier that is already present is skipped without any error, and the Add result
        // is not reported.
        foreach (var identifier in identifiers)
        {
            _objectIdentifiers.Add(identifier);
        }
    }

    /// <inheritdoc/>
    public override IEnumerator<CoreObjectIdentifierEx> GetEnumerator() => _objectIdentifiers.GetEnumerator();
    /// <inheritdoc/>
    public override int Count => _objectIdentifiers.Count;
    /// <inheritdoc/>
    public override bool Contains(CoreObjectIdentifierEx identifier) => _objectIdentifiers.Contains(identifier);
    /// <inheritdoc/>
    public override void Clear() => _objectIdentifiers.Clear();
    /// <inheritdoc/>
    public override object Clone() => new SimpleDataObjectCollection(_objectIdentifiers);

    /// <summary> Удаляет из множества <see cref="_objectIdentifiers"/> <paramref name="identifier"/> </summary>
    public bool Remove(CoreObjectIdentifierEx identifier) => _objectIdentifiers.Remove(identifier);

    /// <summary> Устанавливает емкость множества <paramref name="capacity"/> </summary>
    public void SetCapacity(int capacity) => _objectIdentifiers.SetCapacity(capacity);
}
