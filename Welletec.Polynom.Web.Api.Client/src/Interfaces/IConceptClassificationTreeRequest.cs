using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса для дерева классификации базового класса, используемого при создании связи или фильтра дерева классификации
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ConceptClassificationTreeRequest))]
public interface IConceptClassificationTreeRequest : IWebApiRequest
{
    TreeFilterOptions FilterOptions { get; set; }
    string FilterString { get; set; }
    ConceptClassificationTreeOptions Options { get; set; }
    int PageNumber { get; set; }
    int PageSize { get; set; }
}
