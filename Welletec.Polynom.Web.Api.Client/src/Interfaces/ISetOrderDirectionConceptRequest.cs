using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set order property objects in direction groups request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetOrderDirectionConceptRequest))]
public interface ISetOrderDirectionConceptRequest : IWebApiRequest
{
    /// <summary>
    /// Reference to source of order setting request.
    /// </summary>
    IIdentifiableObject ConceptAppointer { get; set; }

    /// <summary>
    /// Flag of presence a modifier «reverse natural order concept».
    /// </summary>
    bool IsReverseOrder { get; set; }
}
