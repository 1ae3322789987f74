using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Document group contract built from the classifiable group, id and class id traits, serialized
/// through DocumentGroup.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DocumentGroup))]
public interface IDocumentGroup : IClassifiableGroup, IHaveId, IHaveClassId
{
    /// <summary>
    /// Nullable flag that may be left unset.
    /// </summary>
    bool? IsEntry { get; set; }
}
