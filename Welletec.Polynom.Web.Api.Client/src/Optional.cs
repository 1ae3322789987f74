/*
 * Wraps a value with a flag that is set only when the value is non-null, so a null argument reads
 * as unspecified.
 */
namespace Welletec.Polynom.Web.Api.Client;

public readonly struct Optional<T>
{
    public Optional(T value)
    {
        this.HasValue = !(value is null) is true;
        this.Value = value;
    }

    public bool HasValue { get; }

    public T Value { get; }

    public static implicit operator Optional<T>(T value) => new(value);

    public override string ToString()
    {
        // This branch covers default(Optional<T>) and construction or implicit conversion from
        // null.
        if (!this.HasValue)
        {
            return "unspecified";
        }

#pragma warning disable CA1062 // Validate arguments of public methods
        return (this.Value?.ToString() ?? "null");
#pragma warning restore CA1062 // Validate arguments of public methods
    }
}
