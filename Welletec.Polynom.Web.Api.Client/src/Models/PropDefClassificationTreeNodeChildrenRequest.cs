using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение дочерних элементов из дерева определений свойств
    /// </summary>
    public class PropDefClassificationTreeNodeChildrenRequest : PropDefClassificationTreeRequest, IPropDefClassificationTreeNodeChildrenRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject NodeObject { get; set; }
    }
}
