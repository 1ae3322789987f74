using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства, ссылающегося на свойство в связанном объекте
    /// </summary>
    public class LinkedPropertyValueItem : ILinkedPropertyValueItem
    {
        /// <summary>
        /// Ссылаемое свойство
        /// </summary>
        public IIdentifiableObject LinkedProperty { get; set; }

        /// <summary>
        /// Поставщик
        /// </summary>
        public IIdentifiableObject Contract { get; set; }

        /// <summary>
        /// Определение свойства
        /// </summary>
        public IIdentifiableObject Definition { get; set; }
    }
}
