using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные о целочисленных значениях для составления серийных номеров.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SerialNumbersResponse))]
public interface ISerialNumbersResponse
{
    /// <summary>
    /// Набор серийных номеров.
    /// </summary>
    ISerialNumbers? SerialNumbers { get; set; }
}
