using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на установку единицы измерения, с помощью которой будут выражены все значения свойства, введенные в разных единицах измерения.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest))]
public interface ISetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest : IWebApiRequest
{
    /// <summary>
    /// Определяет, в каких единицах измерения задаются значения свойства концепта.
    /// </summary>
    IIdentifiableObject ConceptPropertySource { get; set; }
}
