/*
 * Asks for entries under a selected object in the property source tree. It inherits the filter,
 * options and paging members and adds NodeObject to name the parent object.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса для получения позиции по выбранному объекту
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptPropertySourceTreeNodeChildrenRequest))]
public interface IConceptPropertySourceTreeNodeChildrenRequest : IConceptPropertySourceTreeRequest
{
    IIdentifiableObject NodeObject { get; set; }
}
