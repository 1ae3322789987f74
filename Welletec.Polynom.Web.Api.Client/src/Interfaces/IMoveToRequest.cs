using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос на перемещение элемента на объект-владелец
/// </summary>
[JsonDerivedType(typeof(MoveToRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMoveToRequest : IWebApiRequest
{
    /// <summary>
    /// Перемещаемый элемент
    /// </summary>
   IIdentifiableObject? Item { get; set; }

    /// <summary>
    /// Объект-владелец элемента
    /// </summary>
   IIdentifiableObject? Owner { get; set; }

}
