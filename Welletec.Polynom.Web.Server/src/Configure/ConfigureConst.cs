using System.IO;
using System;
using Microsoft.AspNetCore.Mvc;

namespace Welletec.Polynom.Web.Server.Configure
{
    public static class ConfigureConst
    {
        public const string CorsPolicy = "CorsPolicy";

        public static string PolynomClientStatic()
        {
            var clientPath = Path.Combine("PolynomApps", "apps", "client");
            return clientPath;
        }

        public static string PolynomEditorStatic()
        {
            var editorPath = Path.Combine("PolynomApps", "apps", "editor");
            return editorPath;
        }

        public static string PolynomAdministratorStatic()
        {
            var administratorPath = Path.Combine("PolynomApps", "apps", "administrator");
            return administratorPath;
        }

        public static string PolynomSelectDemoStatic(bool development = false)
        {
            var selectDemoPath = Path.Combine("PolynomApps", "apps", "polynom-select-demo");
            return selectDemoPath;
        }

        public static string[] PolynomPlugins()
        {
            var pluginAppsFolder = Path.Combine("PolynomApps", "apps", "plugins");
            if (!Directory.Exists(pluginAppsFolder))
                return Array.Empty<string>();

            var pluginDirectories = Directory.GetDirectories(pluginAppsFolder);
            return pluginDirectories;
        }
    }
}
