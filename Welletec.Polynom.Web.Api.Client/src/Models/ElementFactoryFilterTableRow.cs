using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
#nullable enable
    /// <summary>
    /// Строка таблицы свойств.
    /// </summary>
    public class ElementFactoryFilterTableRow : IElementFactoryFilterTableRow
    {
        public ElementFactoryFilterTableRow() { }

        /// <summary>
        /// Строка с указанным абсолютным кодом.
        /// </summary>
        public ElementFactoryFilterTableRow(string absoluteCode) { AbsoluteCode = absoluteCode; }

        /// <summary>
        /// Абсолютный код в XML.
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Ячейки строки.
        /// </summary>
        public List<IElementFactoryFilterTableRowCell> Cells { get; set; } = new();
    }

#nullable enable
    /// <summary>
    /// Ячейка строки таблицы свойств.
    /// </summary>
    public class ElementFactoryFilterTableRowCell : IElementFactoryFilterTableRowCell
    {
        /// <summary>
        /// Индекс столбца.
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// Значение.
        /// </summary>
        public IIdentifiableObject? Value { get; set; }
    }
}
