using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Request to merge duplicate objects. All lists start empty rather than null, so unused groups
    /// go out as empty lists. Values starts null and is meant to hold the result of
    /// GetDuplicatePropertiesAsync.
    /// </summary>
    public class JoinDuplicatesRequest: WebApiRequest, IJoinDuplicatesRequest
    {
        /// <summary>
        /// Documents taking part in the merge, given as duplicate items.
        /// </summary>
        public List<IDuplicateObjectItem> Documents { get; set; } = new List<IDuplicateObjectItem>();

        /// <summary>
        /// Элементы линейного списка 
        /// </summary>
        public List<IDuplicateObjectItem> Elements { get; set; } = new List<IDuplicateObjectItem>();
        
        /// <summary>
        /// Исходное состояние свойств объединяемого объекта, полученное с помощью запроса INomenclatureReadersImp.GetDuplicatePropertiesAsync
        /// </summary>
        public IAblePropertyValues Values { get; set; }

        /// <summary>
        /// Ссылки (информация об исходном объекте, все объекты оставшиеся после объединения).
        /// </summary>
        public List<IJoinLinkItem> Links { get; set; } = new List<IJoinLinkItem>();
                
        /// <summary>
        /// Свойства. 
        /// IsEditable - неактуально. Определяется внутри при объединении
        /// IsChecked - Значения свойств объединяемого объекта. False - если обновлять/заполнять не нужно
        /// </summary>
        public List<IJoinPropertyItem> Properties { get; set; } = new List<IJoinPropertyItem>();
        
        /// <summary>
        /// Точки зрения
        /// </summary>
        public List<IDuplicateObjectItem> ViewPoints { get; set; } = new List<IDuplicateObjectItem>();
        
    }
}
