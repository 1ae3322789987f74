using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Параметры экземпляра ссылки, возвращаемые методом GetLinkInstanceAsync
    /// </summary>
    public class LinkInstance: IdentifiableObject, ILinkInstance
    {
        /// <summary>
        /// Ссылка на объект-назначение
        /// </summary>
        public ILink DestinationLink { get; set; }

        /// <summary>
        /// Объект назначения
        /// </summary>
        public IIdentifiableObject DestinationLinkableItem { get; set; }
        
        /// <summary>
        /// Ссылка на объект-источник
        /// </summary>
        public ILink SourceLink { get; set; }

        /// <summary>
        /// Объект-источник
        /// </summary>
        public IIdentifiableObject SourceLinkableItem { get; set; }

        /// <summary>
        /// Идентификатор экземпляра ссылки
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// true - редактирование доступно
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
    }
}
