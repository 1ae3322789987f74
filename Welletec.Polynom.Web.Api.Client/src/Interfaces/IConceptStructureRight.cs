/*
 * Describes one subject's rights on a concept's structure. Read and ReadWrite each have a matching
 * CanChange flag. IsOverridden is a separate flag, and the subject is a nullable IRole.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Право доступа на работу со структурой базового класса
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptStructureRight))]
public interface IConceptStructureRight : IAccessControlObject
{
    bool CanChangeRead { get; set; }
    bool CanChangeReadWrite { get; set; }
    bool IsOverridden { get; set; }
    bool Read { get; set; }
    bool ReadWrite { get; set; }
    IRole? Subject { get; set; }
}
