/*
 * Scans the web server folder and then the plugins folder for files ending in .Plugin.dll. Each
 * match is loaded, every concrete IPluginServiceRegistrar in it registers its services, and the
 * assembly is added as an application part so MVC finds its controllers. GetPluginDocumentNames
 * repeats the same scan to collect the XML documentation file beside each plugin. Any load failure
 * is not caught and propagates out of controller configuration.
 */
using System.Reflection;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Env;
using Microsoft.AspNetCore.Mvc.ApplicationParts;

namespace Welletec.Polynom.Web.Server.Configure
{
    internal static class ConfigurePluginsExtensions
    {
        private static List<string> GetPluginsPath()
        {
            return [WebServerEnvironment.WebServerPath, WebServerEnvironment.WebApiPluginsPath];
        }

        public static void ConfigurePlugins(this ApplicationPartManager applicationPartManager, IServiceCollection services)
        {
            foreach (string pluginsPath in GetPluginsPath())
            {
                // A missing folder is skipped without any message.
                if(Directory.Exists(pluginsPath))
                {
                    var pluginAssemblies = Directory.GetFiles(pluginsPath);

                    // EndsWith is case-sensitive here, so Foo.plugin.dll is ignored while
                    // Foo.Plugin.dll is loaded.
                    foreach (string pluginAssemblyPath in pluginAssemblies.Where(x => x.EndsWith(".Plugin.dll")))
                    {
                        var pluginAssembly = Assembly.LoadFrom(pluginAssemblyPath);

                        // Services are registered before the assembly becomes an application part,
                        // so its controllers can depend on them.
                        RegisterPluginServices(services, pluginAssembly);

                        var pluginAssemblyPart = new AssemblyPart(pluginAssembly);
                        applicationPartManager.ApplicationParts.Add(pluginAssemblyPart);
                    }
                }
            }
        }

        private static void RegisterPluginServices(IServiceCollection services, Assembly assembly)
        {
            var types = GetLoadableTypes(assembly);
            // Interfaces and abstract classes are excluded because Activator cannot instantiate
            // them.
            var registrarTypes = types.Where(t => typeof(IPluginServiceRegistrar).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);

            foreach (var registrarType in registrarTypes)
            {
                // Activator.CreateInstance needs a public parameterless constructor, and throws
                // MissingMethodException if there is none.
                var registrar = Activator.CreateInstance(registrarType) as IPluginServiceRegistrar;
                registrar?.RegisterServices(services);
            }
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException(nameof(assembly));

            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types fail to load, ReflectionTypeLoadException.Types holds null in
                // their places. Filtering out those nulls keeps the loadable types, so registrars
                // can still be found.
                return e.Types.Where(t => t != null)!;
            }
        }

        public static List<string> GetPluginDocumentNames()
        {
            List<string> result = new();

            foreach (string pluginsPath in GetPluginsPath())
            {
                if (Directory.Exists(pluginsPath))
                {
                    var pluginAssemblies = Directory.GetFiles(pluginsPath).Where(x => x.EndsWith(".Plugin.dll"));

                    foreach (string pluginAssemblyPath in pluginAssemblies)
                    {
                        var pluginAssemblyName = Path.GetFileNameWithoutExtension(pluginAssemblyPath);
                        // For example, Foo.Plugin.dll maps to Foo.Plugin.xml in the same folder.
                        var pluginDocumentationPath = Path.Combine(pluginsPath, $"{pluginAssemblyName}.xml");
                        if (File.Exists(pluginDocumentationPath))
                        {
                            result.Add(pluginDocumentationPath);
                        }
                    }
                }
            }

            return result;
        }
    }
}
