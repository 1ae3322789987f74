using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Ссылка на свойство
/// </summary>
[JsonDerivedType(typeof(PropertyRef))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyRef : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveId, INamedObject, IHaveName
{
    /// <summary>
    /// Контракт свойства
    /// </summary>
   IIdentifiableObject Contract { get; set; }

    /// <summary>
    /// PropertySource исходного свойства (для LocalConceptProperty)
    /// </summary>
   IIdentifiableObject? ContractPropertySource { get; set; }

    /// <summary>
    /// Определение свойства
    /// </summary>
   IIdentifiableObject Definition { get; set; }

    /// <summary>
    /// Информация об расчетном свойстве
    /// </summary>
   IEvaluationPropertyInfoRef? EvaluationPropertyInfo { get; set; }

    /// <summary>
    /// Указывает является ли данное свойство свойством связанного класса
    /// </summary>
    /// <remarks>
    /// (например, свойство локального класса)
    /// </remarks>
   bool IsLinked { get; set; }

    /// <summary>
    /// Свойство принадлежащее непосредственно контракту
    /// </summary>
    /// <remarks>
    /// (не свойство вложенного класса / не свойство - прототипа / не ссылка и т.д.)
    /// </remarks>
   bool IsOwn { get; set; }

    /// <summary>
    /// Информация о связанном свойстве
    /// </summary>
   ILinkedPropertyInfoRef? LinkedPropertyInfo { get; set; }

    /// <summary>
    /// Тип свойства
    /// </summary>
   PropertyType Type { get; set; }

    /// <summary>
    /// Значение
    /// </summary>
    /// <remarks>
    /// Тип значения выбирается в зависимости от типа свойства
    /// </remarks>
   IIdentifiableObject Value { get; set; }

}
