using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс представляет объект типа "Колонка таблицы фабрики элементов"
    /// </summary>
    public class ElementFactoryFilterTableColumn : IElementFactoryFilterTableColumn
    {
        #region Properties
        /// <inheritdoc/>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <inheritdoc/>
        public int Index { get; set; }
        
        /// <inheritdoc/>
        public string Name { get; set; } = string.Empty;
        #endregion Properties
    }
}
