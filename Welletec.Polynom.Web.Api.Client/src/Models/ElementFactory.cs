using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Фабрика элементов"
    /// </summary>
    public class ElementFactory : IdentifiableObject, IElementFactory
    {
        #region Properties
        /// <inheritdoc/>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <inheritdoc/>
        public string Code { get; set; } = string.Empty;

        /// <inheritdoc/>
        public List<IElementFactoryTable> Tables { get; set; } = new();
        #endregion Properties
    }
}
