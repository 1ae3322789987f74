using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Оптические характеристики
/// </summary>
[JsonDerivedType(typeof(OpticValue))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IOpticValue
{
    /// <summary>
    /// Фоновое отражение
    /// </summary>
   double Ambient { get; set; }

    /// <summary>
    /// Диффузное отражение
    /// </summary>
   double Diffuse { get; set; }

    /// <summary>
    /// Видимость в темноте
    /// </summary>
   double Emission { get; set; }

    /// <summary>
    /// Яркость. Показатель степени кривой Ламберта
    /// </summary>
   double Shininess { get; set; }

    /// <summary>
    /// Зеркальность
    /// </summary>
   double Specularity { get; set; }

    /// <summary>
    /// Прозрачность
    /// </summary>
   double Transparency { get; set; }

}
