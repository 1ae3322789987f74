using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, назначающего настройки внешней формулы у указанного объекта.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetExternalFormulaRequest))]
public interface ISetExternalFormulaRequest : IWebApiRequest
{
    /// <summary>
    /// Идентификатор объекта, в котором хранится источник данных.
    /// </summary>
    IIdentifiableObject Definition { get; set; }

    /// <summary>
    /// Идентификатор объекта-владельца.
    /// </summary>
    IIdentifiableObject Owner { get; set; }
}
