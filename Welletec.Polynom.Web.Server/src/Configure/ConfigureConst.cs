/*
 * Supplies the CORS policy name and the relative paths under PolynomApps/apps where the client,
 * editor, administrator, select-demo and plugin front-end apps live. The paths are relative, so
 * they resolve against the process's current directory.
 */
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
            return Path.Combine("PolynomApps", "apps", "client");
        }

        public static string PolynomEditorStatic()
        {
            return Path.Combine("PolynomApps", "apps", "editor");
        }

        public static string PolynomAdministratorStatic()
        {
            return Path.Combine("PolynomApps", "apps", "administrator");
        }

        public static string PolynomSelectDemoStatic(bool development = false)
        {
            return Path.Combine("PolynomApps", "apps", "polynom-select-demo");
        }

        public static string[] PolynomPlugins()
        {
            var pluginAppsFolder = Path.Combine("PolynomApps", "apps", "plugins");
            // A missing plugins folder yields an empty array rather than an exception. Otherwise
            // each subfolder is returned as a relative path such as PolynomApps/apps/plugins/x.
            if (!Directory.Exists(pluginAppsFolder))
                return Array.Empty<string>();

            return Directory.GetDirectories(pluginAppsFolder);
        }
    }
}
