/*
 * Provides the round trip every serialization fixture uses: write with shared options, read back,
 * and assert that a non-null value came out.
 */
using System.Text.Json;
using Welletec.Polynom.Web.Api.Data.Tests.Requests;

namespace Welletec.Polynom.Web.Api.Data.Tests;

public abstract class SerializeBaseTests
{
    /// <summary>
    /// One options instance shared by all fixtures; its resolver is what lets interface-typed
    /// values be read back.
    /// </summary>
    public static JsonSerializerOptions Options = new()
    {
        TypeInfoResolver = new PolymorphicTypeResolver(),
        WriteIndented = true
    };

    public void AssertSerialize<T>(T obj)
    {
        string jsonString = JsonSerializer.Serialize(obj, Options);
        var data = JsonSerializer.Deserialize<T>(jsonString, Options);
        Assert.IsNotNull(data);
    }

    public void AssertSerialize<Tin, Tout>(Tin obj)
    {
        string jsonString = JsonSerializer.Serialize(obj, Options);
        var data = JsonSerializer.Deserialize<Tout>(jsonString, Options);
        Assert.IsNotNull(data);
    }
}
