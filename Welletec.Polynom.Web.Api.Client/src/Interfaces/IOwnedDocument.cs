using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Документ, принадлежащий классификации
/// </summary>
[JsonDerivedType(typeof(OwnedDocument))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IOwnedDocument : IClassificationAccessRight, IHaveAccessRight, IIdentifiableObject
{
    /// <summary>
    /// Документ
    /// </summary>
   IDocument? Document { get; set; }

    /// <summary>
    /// Владелец документа
    /// </summary>
    /// <remarks>
    /// Класс, на котором закреплен документ
    /// </remarks>
   INamedObject DocumentOwner { get; set; }

    /// <summary>
    /// Признак наследования
    /// </summary>
   bool IsInherited { get; set; }

}
