/*
 * Request contract for creating a factory element in an element group from selected factory rows.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания элемента фабрики по выбранным строкам
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateFactoryElementRequest))]
public interface ICreateFactoryElementRequest : IWebApiRequest
{
    IIdentifiableObject ElementGroup { get; set; }
    /// <summary>
    /// Each selected factory row contributes one entry.
    /// </summary>
    List<IElementFactorySelectedRow> Rows { get; set; }
}
