using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса для получения позиции по выбранному объекту
/// </summary>
public class ConceptPropertySourceTreeNodeChildrenRequest : ConceptPropertySourceTreeRequest, IConceptPropertySourceTreeNodeChildrenRequest
{
    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    public IIdentifiableObject NodeObject { get; set; }
}
