using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Базовый класс источника данных для свойства-источника данных
/// </summary>
public class ConceptPropertySource : ContractPropertySource, IConceptPropertySource
{
    /// <summary>
    /// Базовый класс, для которого создаются связи с указанными параметрами
    /// </summary>
    public INamedObject? Concept { get; set; }

    /// <summary>
    /// Признак, что параметры включения свойств в связь переопределены для конкретного потомка
    /// </summary>
    public bool IsInherited { get; set; }
}
