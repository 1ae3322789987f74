using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <summary>
  /// Сохраненное условие.
  /// </summary>
  public class StoredCondition : NamedObject, IStoredCondition
  {
    /// <summary>
    /// Сложное условие.
    /// </summary>
    public IComplexCondition? Condition { get; set; }

    /// <summary>
    /// Определения свойств.
    /// </summary>
    public IAblePropertyDefinitions? Definitions { get; set; }

    /// <summary>
    /// Единицы измерений.
    /// </summary>
    public IAbleMeasureUnits? MeasureUnits { get; set; }

    /// <summary>
    /// Объекты измерений.
    /// </summary>
    public IAbleMeasureEntities? MeasureEntities { get; set; }

    /// <summary>
    /// Владелец с областью видимости.
    /// </summary>
    public IIdentifiableObject? OwnerScope { get; set; }

    /// <summary>
    /// Пользовательские настройки.
    /// </summary>
    public IIdentifiableObject? UserOptions { get; set; }

    ///  <summary>
    /// Возможность манипулирования значениями свойств.
    /// </summary>
    public IAblePropertyValues? Values { get; set; }

    /// <summary>
    /// Возможность записи данного объекта доступа.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
  }
}
