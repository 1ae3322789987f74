#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAppointedConceptsResponse" />
public class AppointedConceptsResponse : IAppointedConceptsResponse
{
    /// <inheritdoc cref="IAppointedConceptsResponse.AppointedConcepts" />
    public List<IAppointedConcept> AppointedConcepts { get; set; } = [];

    /// <inheritdoc cref="IAppointedConceptsResponse.IsReverseOrder" />
    public bool IsReverseOrder { get; set; }
}
