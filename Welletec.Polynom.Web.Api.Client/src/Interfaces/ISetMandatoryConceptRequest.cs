using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set the mandatory concepts group setting request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetMandatoryConceptRequest))]
public interface ISetMandatoryConceptRequest : IWebApiRequest
{
    /// <summary>
    /// Reference concept object for which you need to set the «mandatory concept group» modifier.
    /// </summary>
    IIdentifiableObject AppointedConcept { get; set; }

    /// <summary>
    /// Flag of presence a modifier «mandatory concept group».
    /// </summary>
    bool IsMandatory { get; set; }
}
