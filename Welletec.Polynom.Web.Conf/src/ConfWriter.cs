/*
 * Persists selected settings into the server configuration file under the web server application
 * data path. Each writer reads the existing JSON, replaces only its own keys within one section
 * and writes the whole document back, so the other sections are kept.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using Welletec.Polynom.Web.Env;


namespace Welletec.Polynom.Web.Conf;

public static class ConfWriter
{
    private static string GetConfPath(bool isDevelopment)
    {
        var fileName = ConfConst.ServerConfFileName(isDevelopment);
        var rootedPath = WebServerEnvironment.WebServerApplicationDataPath.EnsureDirectory(true);
        return Path.Combine(rootedPath, fileName);
    }

    /// <summary>
    /// True for a missing file, a zero-length file, or a file holding only whitespace.
    /// </summary>
    public static bool IsEmptyOrNotExists(string location)
    {
        var configFile = new FileInfo(location);
        if (!configFile.Exists || configFile.Length <= 0)
        {
            return true;
        }

        var content = File.ReadAllText(location);
        return string.IsNullOrWhiteSpace(content);
    }

    /// <summary>
    /// A missing or empty file yields an empty object; a file containing the JSON literal null
    /// parses to null, and the writers then return without writing.
    /// </summary>
    private static JsonNode? Read(string filePath)
    {
        return IsEmptyOrNotExists(filePath) ? new JsonObject() : JsonNode.Parse(File.ReadAllText(filePath));
    }

    public static void WriteSsoConf(SsoConf conf, bool isDevelopment = false)
    {
        var filePath = GetConfPath(isDevelopment);
        var node = Read(filePath);

        if (node == null)
        {
            return;
        }

        // A missing section, or one that is not an object, is replaced by a new empty object.
        if (node[ConfConst.SsoKey] is not JsonObject ssoObject)
        {
            ssoObject = new JsonObject();
            node[ConfConst.SsoKey] = ssoObject;
        }

        // Only the two URLs are written, trimmed; null values stay null.
        ssoObject["PrivateUrl"] = conf.PrivateUrl?.Trim();
        ssoObject["Url"] = conf.Url?.Trim();

        var json = node.ToString();
        File.WriteAllText(filePath, json);
    }

    public static void WriteServerConf(ServerConf conf, bool isDevelopment = false)
    {
        var filePath = GetConfPath(isDevelopment);
        var node = Read(filePath);

        if (node == null)
        {
            return;
        }

        // Same read, replace and write pattern as WriteSsoConf, but limited to the Identifier key.
        if (node[ConfConst.ServerKey] is not JsonObject serverObject)
        {
            serverObject = new JsonObject();
            node[ConfConst.ServerKey] = serverObject;
        }

        serverObject["Identifier"] = conf.Identifier;
        var json = node.ToString();
        File.WriteAllText(filePath, json);
    }
}
