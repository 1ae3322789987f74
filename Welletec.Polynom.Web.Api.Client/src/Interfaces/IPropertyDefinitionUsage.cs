using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Контракты, в которых используется определение свойства
/// </summary>
[JsonDerivedType(typeof(PropertyDefinitionUsage))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyDefinitionUsage
{
    /// <summary>
    /// Контракты
    /// </summary>
   System.Collections.Generic.List<IContract> Contracts { get; set; }

    /// <summary>
    /// Есть ли у этих контрактов значения для данного определения
    /// </summary>
   bool HasValues { get; set; }

}
