namespace Welletec.Polynom.Web.Tools;

public static class ResourceExtensions
{
    /// <summary>
    /// Opens a resource embedded in the assembly of <typeparamref name="T"/> whose manifest name is
    /// the given name or ends with "." and the given name; null when there is none.
    /// </summary>
    public static Stream GetResourceStream<T>(string name)
    {
        var assembly = typeof(T).Assembly;
        var resourceName = assembly.GetManifestResourceNames()
            .FirstOrDefault(n => n == name || n.EndsWith("." + name, StringComparison.Ordinal));
        return resourceName == null ? null : assembly.GetManifestResourceStream(resourceName);
    }
}
