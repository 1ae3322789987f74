// Stand-in for the catalogue engine: reads the settings of the application server service. Not the real engine.
using System.Text.Json;
using System.Text.Json.Nodes;
using Welletec.Polynom.StorageService;

namespace Welletec.Polynom.Tools.Config.Factory
{
    public static class ServiceConfigurationFactory
    {
        /// <summary>
        /// The settings of the application server service: the <c>Service</c> section (<c>DisplayName</c>, <c>Address</c>,
        /// <c>Port</c>, <c>ExternalAuthorizationQueues</c>) of the stand-in's settings file beside the program; null when
        /// the file or the section is missing.
        /// </summary>
        public static IServiceConfiguration EnsureGet()
        {
            var path = Path.Combine(AppContext.BaseDirectory, StorageServer.SettingsFileName);
            if (!File.Exists(path))
            {
                return null;
            }

            using var document = JsonDocument.Parse(File.ReadAllText(path));
            if (!document.RootElement.TryGetProperty("Service", out var service))
            {
                return null;
            }

            return new ServiceConfiguration
            {
                DisplayName = service.TryGetProperty("DisplayName", out var displayName) ? displayName.GetString() : null,
                Address = service.TryGetProperty("Address", out var address) ? address.GetString() : null,
                Port = service.TryGetProperty("Port", out var port) ? port.ToString() : null,
                ExternalAuthorizationQueues = service.TryGetProperty("ExternalAuthorizationQueues", out var queues)
                    ? queues.EnumerateArray().Select(t => t.GetString()).ToList()
                    : []
            };
        }

        private class ServiceConfiguration : IServiceConfiguration
        {
            public string DisplayName { get; init; }

            public string Address { get; init; }

            public string Port { get; init; }

            public ICollection<string> ExternalAuthorizationQueues { get; init; }

            public void Write()
            {
                var path = Path.Combine(AppContext.BaseDirectory, StorageServer.SettingsFileName);
                var root = JsonNode.Parse(File.ReadAllText(path));
                root["Service"]["ExternalAuthorizationQueues"] = new JsonArray(ExternalAuthorizationQueues.Select(q => JsonValue.Create(q)).ToArray<JsonNode>());
                File.WriteAllText(path, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
            }
        }
    }
}
