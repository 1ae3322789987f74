#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAppointedConcept" />
public class AppointedConcept : IdentifiableObject, IAppointedConcept
{
    /// <inheritdoc cref="IAppointedConcept.Concept" />
    public INamedObject? Concept { get; set; }

    /// <inheritdoc cref="IAppointedConcept.ConceptAppointer" />
    public INamedObject? ConceptAppointer { get; set; }

    /// <inheritdoc cref="IAppointedConcept.IsDisabled" />
    public bool? IsDisabled { get; set; }

    /// <inheritdoc cref="IAppointedConcept.IsInheritable" />
    public bool? IsInheritable { get; set; }

    /// <inheritdoc cref="IAppointedConcept.IsInherited" />
    public bool IsInherited { get; set; }

    /// <inheritdoc cref="IAppointedConcept.IsMandatory" />
    public bool? IsMandatory { get; set; }

    /// <inheritdoc cref="IAppointedConcept.IsPredefined" />
    public bool? IsPredefined { get; set; }

    /// <inheritdoc cref="IAppointedConcept.IsSystemObject" />
    public bool IsSystemObject { get; set; }

    /// <inheritdoc cref="IAppointedConcept.Position" />
    public int Position { get; set; }

    /// <inheritdoc cref="IHaveWriteAccess.WriteAccess" />
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
