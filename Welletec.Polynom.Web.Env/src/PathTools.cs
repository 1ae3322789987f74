namespace Welletec.Polynom.Web.Env;

public static class PathTools
{
    /// <summary>
    /// Creates the folder when it is missing and returns its path, made absolute when asked.
    /// </summary>
    public static string EnsureDirectory(this string path, bool fullPath = false)
    {
        var result = fullPath ? Path.GetFullPath(path) : path;
        Directory.CreateDirectory(result);
        return result;
    }
}
