using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Краткая информация о плагине
/// </summary>
[JsonDerivedType(typeof(PluginInfoResponse))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPluginInfoResponse
{
    /// <summary>
    /// Системный ли плагин
    /// </summary>
   bool IsSystem { get; set; }

    /// <summary>
    /// Название
    /// </summary>
   string Name { get; set; }

    /// <summary>
    /// Поставщик
    /// </summary>
   string? Supplier { get; set; }

    /// <summary>
    /// Версия
    /// </summary>
   string? Version { get; set; }

}
