using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAppointedConceptsOrderRequest" />
public class AppointedConceptsOrderRequest : IdentifierRequest, IAppointedConceptsOrderRequest
{
    /// <inheritdoc cref="IAppointedConceptsOrderRequest.AppointedConcepts" />
    public List<int> AppointedConcepts { get; set; } = [];
}
