using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  /// <summary>
  /// Методы расширения для <see cref="IIdentifiableObject"/>
  /// </summary>
  public static class IdentifiableObjectExtensions
  {
    /// <summary>
    /// Пустой идентификатор: объект 0 неопределенного типа
    /// </summary>
    public static bool IsDefault(this IIdentifiableObject identifiable) =>
      identifiable.ObjectId == 0 && identifiable.TypeId == IdentifiableObjectType.None;
  }
}
