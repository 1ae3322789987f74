using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.DataLayer;

/// <summary> Ключ для данных объекта </summary>
public readonly partial struct DataObjectMemberKey(CoreObjectIdentifier ownerId, short index) : IEquatable<DataObjectMemberKey>
{
    /// <summary> Идентификатор владельца </summary>
    public readonly CoreObjectIdentifier OwnerId = ownerId;

    /// <summary> Индекс </summary>
    public readonly short Index = index;

	/// <summary>
	/// Пустой ключ
	/// </summary>
    public static DataObjectMemberKey Empty { get; } = new(CoreObjectIdentifier.Empty, -1);
	
	/// <inheritdoc />
    public override bool Equals(object? obj)
    {
        // A boxed value of any other type is never equal to this key.
        if (obj is not DataObjectMemberKey key)
        {
	        return false;
        }

        // Goes to the typed IEquatable overload, which IsEmpty also relies on.
        return Equals(key);
    }

    /// <summary> Для отладки </summary>
    public override string ToString()
    {
        // The empty key prints with index -1, as "...[-1]".
        return $"{OwnerId}[{Index}]";
    }

	/// <summary>
	/// Является ли ключ пустым
	/// </summary>
    public bool IsEmpty => Equals(Empty);
}
