using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Property found in an object reached through a link. LinkableItem is that object, and
    /// LinkDefinitionEnd is the end pointing to it.
    /// </summary>
    public class LinkedPropertyInfoRef : IdentifiableObject, ILinkedPropertyInfoRef
    {
        /// <summary>
        /// Объект, связанный ссылкой, в котором находится свойство
        /// </summary>
        public IIdentifiableObject LinkableItem { get; set; }

        /// <summary>
        /// Конец ссылки, указывающий на объект, в котором находится свойство
        /// </summary>
        public IIdentifiableObject LinkDefinitionEnd { get; set; }

        /// <summary>
        /// true - редактирование доступно
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
