using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Таблица свойств, описанная в конструкторе изделий.
    /// </summary>
    public class ElementFactoryTable : IdentifiableObject, IElementFactoryTable
    {
        /// <summary>
        /// Абсолютный код таблицы в xml.
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Связи строк со свойствами групп свойств.
        /// </summary>
        public List<ICoreProperty> CoreContractPropertySources { get; set; } = new();

        /// <summary>
        /// Id.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Имя таблицы.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Строки.
        /// </summary>
        public List<IElementFactoryTableRow> Rows { get; set; } = new();
    }
}
