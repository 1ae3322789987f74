using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Таблица.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableContract))]
public interface ITableContract : IAccessControlObject, INamedObject
{
    /// <summary>
    /// Свойство.
    /// </summary>
    List<ITableContractProperty> Properties { get; set; }
}
