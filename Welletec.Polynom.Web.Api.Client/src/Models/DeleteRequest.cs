using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс соответствует входному параметру метода вебапи Action/deleteElement, deleteLabel, deleteMeasureUnit, deleteProperty.
    /// Класс адаптирован для сериализации.
    /// </summary>
    public class DeleteRequest : IdentifierRequest, IDeleteRequest
    {
    }
}
