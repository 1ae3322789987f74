/*
 * Result contract pairing a created element with its viewpoints; unlike the request contracts
 * here, it does not extend IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Результат создания элемента фабрики
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateElementAllPartSizesAsync))]
public interface ICreateElementAllPartSizesAsync
{
    IElement Element { get; set; }
    /// <summary>
    /// Several viewpoints can come back for the single element above.
    /// </summary>
    List<IViewpoint> Viewpoints { get; set; }
}
