using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
#nullable enable
    /// <summary>
    /// Строка таблицы, заданная в конструкторе элемента.
    /// </summary>
    public class ElementFactorySelectedRow : IElementFactorySelectedRow
    {
        /// <summary>
        /// Абсолютный код таблицы в xml.
        /// </summary>
        public string AbsoluteCodeTable { get; set; } = string.Empty;

        /// <summary>
        /// Абсолютный код строки в xml.
        /// </summary>
        public string AbsoluteCodeRow { get; set; } = string.Empty;
    }
}
