using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Параметры ссылки, возвращаемые методом GetLinksAsync
    /// </summary>
    public class Link: NamedObject, ILink
    {
        /// <summary>
        /// Конец ссылки, построенной на основании текущей ссылки
        /// </summary>
        public IIdentifiableObject LinkDefinitionEnd { get; set; }
        
        /// <summary>
        /// Конец ссылки, не совпадающий с концом, построенным на основании текущей ссылки
        /// </summary>
        public IIdentifiableObject LinkDefinitionOtherEnd { get; set; }

        /// <summary>
        /// Список объектов, которые ссылаются на объект-источник ссылки
        /// </summary>
        public List<ILinkable> LinkedItems { get; set; } = new List<ILinkable>();
        
        /// <summary>
        /// Объект-источник ссылки
        /// </summary>
        public IIdentifiableObject SourceLinkedItem { get; set; }
        
        /// <summary>
        /// Количество объектов, ссылающихся на объект-источник ссылки
        /// </summary>
        public int LinkedItemsCount { get; set; }

        /// <summary>
        /// true - редактирование доступно
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
        public bool WriteAccess { get; set; }
     
    }
}
