using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Запрос для вычисления элементов дерева
/// </summary>
[JsonDerivedType(typeof(MeasureTreeRequest))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMeasureTreeRequest : IPaginatedRequest
{
    /// <summary>
    /// Фильтрация на уровне сервера
    /// </summary>
   TreeFilterOptions FilterOptions { get; set; }

    /// <summary>
    /// Фильтр по имени
    /// </summary>
   string? FilterString { get; set; }

}
