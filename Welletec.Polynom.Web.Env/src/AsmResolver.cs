using System.Reflection;

namespace Welletec.Polynom.Web.Env;

/// <summary>
/// Resolves assemblies that the runtime does not find by itself, such as the dependencies of
/// plugins, from the server's folder and its plugins folder.
/// </summary>
public static class AsmResolver
{
    private static int _subscribed;

    /// <summary>
    /// Subscribes once; later calls do nothing.
    /// </summary>
    public static void DoSubscribe()
    {
        if (Interlocked.Exchange(ref _subscribed, 1) == 0)
        {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }
    }

    private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
        var fileName = new AssemblyName(args.Name).Name + ".dll";
        foreach (var folder in new[] { WebServerEnvironment.WebServerPath, WebServerEnvironment.WebApiPluginsPath })
        {
            var path = Path.Combine(folder, fileName);
            if (File.Exists(path))
            {
                return Assembly.LoadFrom(path);
            }
        }

        return null;
    }
}
