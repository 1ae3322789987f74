using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на получение собственных свойств класса/характеристик
/// </summary>
[JsonDerivedType(typeof(OwnConceptPropertySourceRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IOwnConceptPropertySourceRequest : IPaginatedRequest
{
    /// <summary>
    /// Идентификатор объекта, собственные свойства которого необходимо получить
    /// </summary>
   IIdentifiableObject Identifier { get; set; }

}
