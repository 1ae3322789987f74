using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Таблица фабрики элементов"
    /// </summary>
    public class ElementFactoryFilterTable : IdentifiableObject, IElementFactoryFilterTable
    {
        #region Properties
        /// <inheritdoc/>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <inheritdoc/>
        public List<IElementFactoryFilterTableColumn> Columns { get; set; } = new();

        /// <inheritdoc/>
        public string Name { get; set; } = string.Empty;

        /// <inheritdoc/>
        public List<IElementFactoryFilterTableRow> Rows { get; set; } = new();
        #endregion Properties
    }
}
