using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс соответствует входному параметру метода вебапи Action/deleteElement.
    /// Класс адаптирован для сериализации.
    /// </summary>
    public class DeleteElementRequest : DeleteRequest, IDeleteElementRequest
    {
        #region
        /// <inheritdoc/>
        public bool DeleteWithViewpoints { get; set; }
        #endregion Properties
    }
}
