using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, возвращающего дерево с разделами в разделе "Доступ и безопасность".
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SecurityTreeRequest))]
public interface ISecurityTreeRequest : IPaginatedRequest
{
    /// <summary>
    /// Список активных параметров фильтрации.
    /// </summary>
    TreeFilterOptions FilterOptions { get; set; }

    /// <summary>
    /// Строка фильтрации для дерева.
    /// </summary>
    string? FilterString { get; set; }
}
