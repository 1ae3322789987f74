using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент значения свойства.
    /// </summary>
	public class FormulaPropertyValueItem : IFormulaPropertyValueItem
    {
        /// <summary>
        /// Контейнер, из которого свойство было получено или null.
        /// </summary>
        public IIdentifiableObject? Contract { get; set; }

        /// <summary>
        /// Определение свойства, из которого было получено значение.
        /// </summary>
        public IIdentifiableObject? Definition { get; set; }

        /// <summary>
        /// Информация о формуле.
        /// </summary>
        public IPropertyFormulaInfo PropertyFormulaInfo { get; set; } = default!;
    }
}
