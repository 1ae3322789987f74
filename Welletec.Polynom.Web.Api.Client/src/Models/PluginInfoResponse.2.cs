/*
 * Plugin description returned by the API, with a name, a supplier, a version string and a system
 * flag.
 */
namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    public class PluginInfoResponse : IPluginInfoResponse
    {
        #region Public Properties

        public bool IsSystem { get; set; }

        /// <summary>
        /// The strings start empty rather than null.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        public string Supplier { get; set; } = string.Empty;

        public string Version { get; set; } = string.Empty;

        #endregion Public Properties
    }
}
