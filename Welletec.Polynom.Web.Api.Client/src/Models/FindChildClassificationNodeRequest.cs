using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос для поиска узла дерева классификации с последующим его раскрытием.
    /// </summary>
    public class FindChildClassificationNodeRequest : WebApiRequest, IFindChildClassificationNodeRequest
    {
        /// <summary>
        /// Объект для поиска.
        /// </summary>
        public IIdentifiableObject? OriginalObject { get; set; }

        /// <summary>
        /// Родительский объект.
        /// </summary>
        public IIdentifiableObject? ParentObject { get; set; }
    }
}
