using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос UDS, от сервера к клиенту для получения дочерних узлов дерева объектов хранения формул.
    /// </summary>
    public class FormulaTreeNodeChildrenRequest : FormulaTreeRequest, IFormulaTreeNodeChildrenRequest
    {
        /// <summary>
        /// Объект от ядра к клиенту.
        /// </summary>
        public IIdentifiableObject? NodeObject { get; set; }
    }
}
