using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.ToolAssembly.Models.Requests;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;

namespace Welletec.Polynom.ToolAssembly.Interfaces.Requests;

/// <summary>
/// Представляет запрос на получение объектов под заданные значения свойств.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetCompabilityObjectsRequest))]
public interface IGetCompabilityObjectsRequest : IWebApiRequest
{
    /// <summary>
    /// Поисковые свойства.
    /// </summary>
    List<ISearchProperty> SearchProperties { get; set; }

    /// <summary>
    /// Значения поисковых свойств.
    /// </summary>
    IAblePropertyValues Values { get; set; }

    /// <summary>
    /// Конец определения связи, по связям которого ищутся сборки.
    /// </summary>
    ICompoundObjectIdentifier LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Тип пересечения условий.
    /// </summary>
    IntersectionType IntersectionType { get; set; }
}
