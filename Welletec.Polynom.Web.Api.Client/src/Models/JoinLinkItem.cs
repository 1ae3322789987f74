using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// LinkItem.
    /// Объект ссылки с элементами, которые привязаны к ней (объекты объединения)
    /// </summary>
    public class JoinLinkItem: IJoinLinkItem
    {
        /// <summary>
        /// True - если сслыку нужно добавить к объединяемому объекту
        /// </summary>
        public bool IsChecked { get; set; }
        
        /// <summary>
        /// True - если ссылка привязана к изначальному объекту (объекту к присоединнению)
        /// </summary>
        public bool IsOriginal { get; set; }
        
        /// <summary>
        /// Концы ссылок
        /// </summary>
        public IIdentifiableObject LinkDefinitionEnd { get; set; }
        
        /// <summary>
        /// Объекты объединения
        /// </summary>
        public List<IDuplicateObjectItem> LinkedElements { get; set; }
    }
}
