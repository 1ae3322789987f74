using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Информация об объекте корневого дерева
    /// </summary>
    public class Linkable: IdentifiableObject, ILinkable
    {
        /// <summary>
        /// Объект, на который ссылается текущий объект
        /// </summary>
        public IIdentifiableObject LinkedElement { get; set; }

        /// <summary>
        /// Группа-владелец
        /// </summary>
        public IIdentifiableObject OwnerGroup { get; set; }

        /// <summary>
        /// true - редактирование доступно
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
