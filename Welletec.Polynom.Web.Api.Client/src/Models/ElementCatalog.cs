using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Каталог элементов"
    /// </summary>
    public class ElementCatalog : ClassifiableCatalog, IElementCatalog
    {
        #region Properties
        /// <inheritdoc/>
        public string? Description { get; set; }

        /// <inheritdoc/>
        public bool? IsEntry { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? Reference { get; set; }

        /// <inheritdoc/>
        public string Id { get; set; } = string.Empty;
        #endregion Properties
    }
}
