using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Информация о вложенном элементе.
    /// </summary>
    /// <remarks>
    ///  Используется в методе GetLinkedElementsAsync.
    /// </remarks>
    public class LinkedElement : ClassifiableObject, ILinkedElement
    {
        /// <summary>
        /// Список объектов, к которым привязан данный объект
        /// </summary>
        public List<IClassifiableObject> MultiCatalogedItems { get; set; }
    }
}
