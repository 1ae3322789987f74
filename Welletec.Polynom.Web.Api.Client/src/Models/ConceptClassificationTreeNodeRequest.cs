using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Данные запроса узлов дерева классификации по выбранному объекту
/// </summary>
public class ConceptClassificationTreeNodeRequest : ConceptClassificationTreeRequest, IConceptClassificationTreeNodeRequest
{
    /// <summary>
    /// Идентификатор объекта
    /// </summary>
    public IIdentifiableObject NodeObject { get; set; }
}
