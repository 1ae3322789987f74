using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на заполнение значения свойства объекта с помощью встроенной формулы.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetFormulaConceptPropertySourceRequest))]
public interface ISetFormulaConceptPropertySourceRequest : IWebApiRequest
{
    /// <summary>
    /// Источник, свойства которого будут заполняться с помощью встроенной формулы.
    /// </summary>
    IIdentifiableObject ConceptPropertySource { get; set; }

    /// <summary>
    /// Текст встроенной формулы.
    /// </summary>
    IIdentifiableObject Formula { get; set; }

    /// <summary>
    /// Объект, свойства которого будут использованы для вычисления формулы.
    /// </summary>
    IIdentifiableObject PropertyOwner { get; set; }
}
