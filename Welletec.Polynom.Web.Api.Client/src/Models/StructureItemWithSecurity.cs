using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  /// Adds a string Id that defaults to an empty string, plus a Security reference that stays null
  /// unless assigned.
  /// </summary>
  public class StructureItemWithSecurity: AccessControlObject, IStructureItemWithSecurity
  {
    /// <summary>
    ///   Возвращает или задает идентификатор значения из списка.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///     Значение по умолчанию - пустая строка ("").
    ///   </para>
    /// </remarks>
    public string Id { get; set; } = string.Empty;
    public IIdentifiableObject? Security { get; set; }
  }
}
