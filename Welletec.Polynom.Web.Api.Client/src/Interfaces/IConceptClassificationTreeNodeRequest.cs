/*
 * Asks for classification tree nodes for a selected object. It inherits the filter, options and
 * paging members of IConceptClassificationTreeRequest and adds NodeObject to name that object.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса узлов дерева классификации по выбранному объекту
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptClassificationTreeNodeRequest))]
public interface IConceptClassificationTreeNodeRequest : IConceptClassificationTreeRequest
{
    IIdentifiableObject NodeObject { get; set; }
}
