using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Права доступа к базовому классу по структуре
/// </summary>
public class ConceptStructureSecurity : IConceptStructureSecurity
{
    /// <summary>
    /// Базовый класс
    /// </summary>
    public IConcept Concept { get; set; }

    /// <summary>
    /// Права доступа
    /// </summary>
    public List<IConceptStructureRight> Rights { get; set; }
}
