/*
 * Holds a document group's data as plain settable properties, with no logic, ready for
 * serialization.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Extends ClassifiableGroup with an optional entry flag, an Id that starts empty, and an
    /// optional ClassId.
    /// </summary>
    public class DocumentGroup : ClassifiableGroup, IDocumentGroup
    {
        
        #region Properties
        /// <inheritdoc/>
        public bool? IsEntry { get; set; }

        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;
        #endregion Properties

        /// <inheritdoc/>
        public string? ClassId { get; set; }
    }
}
