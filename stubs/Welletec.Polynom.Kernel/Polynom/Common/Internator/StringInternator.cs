// Stand-in for the catalogue engine: a pool that keeps one instance of each equal string. Not the real engine.
using System.Collections.Concurrent;

namespace Welletec.Polynom.Common.Internator;

/// <summary>
/// Keeps one instance of each equal string, so that equal values loaded many times share their memory.
/// </summary>
public class StringInternator
{
    private readonly ConcurrentDictionary<string, string> _strings = new();

    public static StringInternator Instance { get; } = new();

    /// <summary>
    /// Returns the pooled instance equal to <paramref name="value"/>, adding it first if the pool has none.
    /// </summary>
    public string Add(string value)
    {
        return value is null ? null : _strings.GetOrAdd(value, value);
    }
}
