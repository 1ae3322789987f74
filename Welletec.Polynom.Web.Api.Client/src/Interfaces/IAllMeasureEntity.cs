using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Физический параметр со всеми единицами измерения
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AllMeasureEntity))]
public interface IAllMeasureEntity : INamedObject, IHaveCode
{
    /// <summary>
    /// Код единицы СИ для данного параметра
    /// </summary>
    string? BasicUnitCode { get; set; }

    /// <summary>
    /// Единицы измерения
    /// </summary>
    List<IAllMeasureUnit> Units { get; set; }
}
