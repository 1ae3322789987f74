using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

/// <summary>
/// Интерфейс - Данные о целочисленных значениях для составления серийных номеров.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SerialNumbers))]
public interface ISerialNumbers
{
    /// <summary>
    /// Число для каталога.
    /// </summary>
    int CatalogNumber { get; set; }

    /// <summary>
    /// Число для группы.
    /// </summary>
    int GroupNumber { get; set; }

    /// <summary>
    /// Число для справочника.
    /// </summary>
    int ReferenceNumber { get; set; }

    /// <summary>
    /// Число для хранилища.
    /// </summary>
    int VaultNumber { get; set; }
}
