using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Идентификатор базового класса связи
/// </summary>
public class ConceptIdentifier : IConceptIdentifier
{
    /// <summary>
    /// Абсолютный код базового класса
    /// </summary>
    public Optional<string?> AbsoluteCode { get; set; }

    /// <summary>
    /// Базовый класс
    /// </summary>
    public Optional<IIdentifiableObject> Identifier { get; set; }
}
