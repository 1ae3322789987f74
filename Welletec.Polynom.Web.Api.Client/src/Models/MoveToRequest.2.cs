namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Запрос на перемещение элементов или связей в новое классифицируемое дерево.
    /// </summary>
    public class MoveToRequest : WebApiRequest, IMoveToRequest
    {
        /// <summary>
        /// Перемещаемый объект
        /// </summary>
        public IIdentifiableObject Item { get; set; }

        /// <summary>
        /// Классифицируемое дерево, в которое перемещаются элементы или связи.
        /// </summary>
        public IIdentifiableObject Owner { get; set; }
    }
}
