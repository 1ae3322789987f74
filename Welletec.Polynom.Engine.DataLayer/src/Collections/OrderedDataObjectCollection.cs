using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer.Collections;

/// <summary> Упорядоченная коллекция <see cref="DataObject"/> </summary>
public class OrderedDataObjectCollection : DataObjectCollection
{
    /// <summary> Словарь с возможностю хранить дубликаты <see cref="DataObject"/> с разными порядком </summary>
    private readonly ManagedDictionary<CoreObjectIdentifierEx, int> _identifiers;
    /// <summary> Создает пустую упорядоченную коллекцию объектов с заданной емкостью <paramref name="capacity"/> </summary>
    public OrderedDataObjectCollection(int capacity = 0) => _identifiers = new(capacity, false);
    /// <summary> Создает упорядоченную коллекцию с копией передаваемого списка идентификаторов объектов <paramref name="objectIdentifiers"/> </summary>
    private OrderedDataObjectCollection(IReadOnlyCollection<KeyValuePair<CoreObjectIdentifierEx, int>> objectIdentifiers) : this(objectIdentifiers.Count)
    {
        // The copy keeps each identifier's stored position as it is, so a clone lists items in the
        // same order as its source.
        foreach (var objectIdentifier in objectIdentifiers)
            _identifiers.Add(objectIdentifier.Key, objectIdentifier.Value);
    }
    /// <summary> Индексатор </summary>
    public CoreObjectIdentifierEx this[int index] => _identifiers.FirstOrDefault(t => t.Value == index).Key;
    /// <summary> Добавляет в коллекцию новый <paramref name="identifier"/> с заранее определенным порядком <paramref name="index"/> </summary>
    public void Add(int index, CoreObjectIdentifierEx identifier)
    {
        // An index of -1 means append: the new item gets the current count as its position, so
        // with 3 items it gets position 3.
        if (index == -1)
            index = _identifiers.Count;
        _identifiers.Add(identifier, index);
    }

    /// <inheritdoc/>
    public override IEnumerator<CoreObjectIdentifierEx> GetEnumerator() => _identifiers.OrderBy(t => t.Value).Select(t => t.Key).GetEnumerator();
    /// <inheritdoc/>
    public override int Count => _identifiers.Count;
    /// <inheritdoc/>
    public override bool Contains(CoreObjectIdentifierEx identifier) => _identifiers.ContainsKey(identifier);
    /// <inheritdoc/>
    public override void Clear() => _identifiers.Clear();
    /// <inheritdoc/>
    public override object Clone() => new OrderedDataObjectCollection(_identifiers);
    /// <summary> Удаляет из коллекции <paramref name="identifier"/>, со смещением порядка всех последующих </summary>
    /// <returns> <see langword="true"/> — исходная коллекция содержала <paramref name="identifier"/> и он был удалён,
    /// <br/> <see langword="false"/> — совпадений не найдено. </returns>
    public bool Remove(CoreObjectIdentifierEx identifier)
    {
        // The removed item's position is needed before closing the gap, so the lookup and removal
        // happen in one step.
        if (!_identifiers.Remove(identifier, out var index))
            return false;
        // The matches are copied to a list first because the loop writes back into the dictionary
        // it reads from. Removing position 1 from positions 0..3 leaves 0, 1, 2.
        foreach (var (id, value) in _identifiers.Where(t => t.Value > index).ToList()) //сдвигаем все, что правее
            _identifiers[id] = value - 1;
        return true;
    }
    /// <summary> Вставляет <paramref name="identifier"/> в коллекцию на позицию <paramref name="index"/>, со смещением порядка всех последующих </summary>
    private void Insert(CoreObjectIdentifierEx identifier, int index)
    {
        // Positions are moved from the highest down, copied to a list first, and opened up at the
        // target. Inserting at 1 into 0..2 turns them into 0, 2, 3.
        foreach (var (id, value) in _identifiers.Where(t => t.Value >= index).OrderByDescending(t => t.Value).ToList()) //сдвигаем все, что правее
            _identifiers[id] = value + 1;
        // This write must follow the shift, so that no other item still holds the target position.
        _identifiers[identifier] = index;
    }
    /// <summary> Перемещает <paramref name="identifier"/> для определенной позицией <paramref name="index"/> </summary>
    public void Move(CoreObjectIdentifierEx identifier, int index)
    {
        // A negative target is ignored, and a target past the end is clamped to the last position.
        if (index < 0)
            return;
        if (index >= _identifiers.Count)
            index = _identifiers.Count - 1;
        if (!_identifiers.TryGetValue(identifier, out int value))
            return;
        if (index == value)
            return;
        // Removing first closes the gap and inserting then reopens one at the target, so positions
        // stay 0..Count-1 with no repeats.
        Remove(identifier);
        Insert(identifier, index);
    }
    /// <summary> Все индексы </summary>
    public ISet<int> GetAllIndexes() => new HashSet<int>(_identifiers.Values);
    /// <summary> Возвращает индекс первого совпавшего <paramref name="identifier"/> или -1, если идентификатор не найден </summary>
    public int IndexOf(CoreObjectIdentifier identifier)
    {
        // Items are visited in stored-position order and the match's stored position is returned;
        // only the inner identifier is compared.
        foreach (var (key, value) in _identifiers.OrderBy(t => t.Value))
        {
            if (key.Identifier.Equals(identifier))
                return value;
        }

        return -1;
    }
    /// <summary> Меняет идентификатор с <paramref name="oldIndextifierEx"/> на <paramref name="newIndentifierEx"/> </summary>
    public void Replace(CoreObjectIdentifierEx oldIndextifierEx, CoreObjectIdentifierEx newIndentifierEx)
    {
        // Both identifiers must already be present; otherwise nothing changes. The two then trade
        // their stored positions.
        if (!_identifiers.TryGetValue(oldIndextifierEx, out int indexOld))
            return;
        if (!_identifiers.TryGetValue(newIndentifierEx, out int indexNew))
            return;
        _identifiers[oldIndextifierEx] = indexNew;
        _identifiers[newIndentifierEx] = indexOld;
    }

    /// <summary> Устанавливает емкость коллекции <paramref name="capacity"/> </summary>
    public void SetCapacity(int capacity) => _identifiers.SetCapacity(capacity);
}
