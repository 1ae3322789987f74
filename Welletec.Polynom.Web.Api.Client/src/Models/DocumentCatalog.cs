using System.Xml.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Категория документов"
    /// </summary>
    public class DocumentCatalog : ClassifiableCatalog, IDocumentCatalog
    {
        #region Properties
        /// <inheritdoc/>
        public bool? IsEntry { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? Reference { get; set; }

        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;
        #endregion Properties
    }
}
