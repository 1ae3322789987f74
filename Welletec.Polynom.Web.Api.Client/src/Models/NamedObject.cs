using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Именованый объект
    /// </summary>
    public class NamedObject : IdentifiableObject, INamedObject
    {
        /// <inheritdoc />
        public string Name { get; set; } = string.Empty;
    }
}
