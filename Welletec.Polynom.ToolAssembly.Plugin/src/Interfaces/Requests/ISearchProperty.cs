using System.Text.Json.Serialization;
using Welletec.Polynom.ToolAssembly.Models.Requests;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.ToolAssembly.Interfaces.Requests;

/// <summary>
/// Представляет поисковое свойство: определение свойства (по абсолютному коду или идентификатору),
/// операцию сравнения и ссылку на значение в списке значений запроса.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchProperty))]
public interface ISearchProperty : ICompoundObjectIdentifier
{
    /// <summary>
    /// Учитывается ли свойство при поиске.
    /// </summary>
    bool IsActive { get; set; }

    /// <summary>
    /// Операция сравнения.
    /// </summary>
    int Operation { get; set; }

    /// <summary>
    /// Настройки условия.
    /// </summary>
    int Options { get; set; }

    /// <summary>
    /// Значение свойства: его ObjectId указывает на значение в списке значений запроса.
    /// </summary>
    IIdentifiableObject Value { get; set; }
}
