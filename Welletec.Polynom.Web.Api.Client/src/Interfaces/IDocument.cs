/*
 * Document model contract that combines classifiable, applicability and id traits with attached
 * files and an optional owner group.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект типа "Документ"
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Document))]
public interface IDocument : IClassifiableObject, IHaveApplicability, IHaveId
{
    List<IFile> Files { get; set; }
    /// <summary>
    /// Nullable and named, unlike the element's owner group, which is only identifiable.
    /// </summary>
    INamedObject? OwnerGroup { get; set; }
}
