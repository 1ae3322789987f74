using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на получение контрактов, являющихся реализацией характеркстик/классов
/// </summary>
[JsonDerivedType(typeof(RealizesRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IRealizesRequest : IWebApiRequest
{
    /// <summary>
    /// Список запрашиваемых классов/характеристик
    /// </summary>
   System.Collections.Generic.List<IConceptIdentifier>? Concepts { get; set; }

    /// <summary>
    /// Владелец данного контракта
    /// </summary>
   IIdentifiableObject Owner { get; set; }

}
