using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkDefClassificationTreeNodeChildrenAsync
    /// </summary>
    public class LinkDefClassificationTreeNodeChildrenRequest: LinkDefClassificationTreeRequest, ILinkDefClassificationTreeNodeChildrenRequest
    {
        /// <summary>
        /// Объект, для которого определяются дочерние объекты
        /// </summary>
        public IIdentifiableObject NodeObject { get; set; }
        

        /// <summary>
        /// Номер страницы (начинается с нуля), указывает, какое число выбранных записей нужно пропустить
        /// </summary>
        public new int PageNumber { get; set; }

        /// <summary>
        /// Количество записей на одной странице
        /// </summary>
        public new int PageSize { get; set; }
    }
}
