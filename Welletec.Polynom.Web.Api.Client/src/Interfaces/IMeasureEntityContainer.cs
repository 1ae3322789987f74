using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Контейнер физических параметров/единиц измерения
/// </summary>
[JsonDerivedType(typeof(MeasureEntityContainer))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IMeasureEntityContainer
{
    /// <summary>
    /// Физические параметры
    /// </summary>
   IAbleMeasureEntities? MeasureEntities { get; set; }

    /// <summary>
    /// Единицы измерений
    /// </summary>
   IAbleMeasureUnits MeasureUnits { get; set; }

}
