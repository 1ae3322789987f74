using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Интерфейс Свойство типа целое число
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(IntegerPropertyValue))]
  public interface IIntegerPropertyValue : IPropertyValue
  {
    /// <summary>
    /// Целочисленное значение
    /// </summary>
    int? Value { get; set; }
  }
}
