using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Контейнер владельца свойства
/// </summary>
[JsonDerivedType(typeof(PropertyOwnerContainer))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyOwnerContainer : IPropertyValueContainer
{
    /// <summary>
    /// Все контракты от корня до созданного контракта (включительно)
    /// </summary>
   System.Collections.Generic.List<IContractRef> AllContracts { get; set; }

}
