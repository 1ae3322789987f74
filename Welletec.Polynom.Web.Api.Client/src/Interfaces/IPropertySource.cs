using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Источник свойства
/// </summary>
[JsonDerivedType(typeof(PropertySource))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertySource : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAbsoluteCode, IHaveId
{
    /// <summary>
    /// Определение свойства
    /// </summary>
   IPropertyDefinitionWithItems Definition { get; set; }

    /// <summary>
    /// Является ли источник (исходный) связанным с другим
    /// </summary>
   bool IsLinked { get; set; }

    /// <summary>
    /// Тип конца связывания
    /// </summary>
   INamedObject? LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Исходное (связываемое) собственное свойство класса/характеристики
    /// </summary>
   IIdentifiableObject? LinkedConceptPropertySource { get; set; }

    /// <summary>
    /// Конкретный контракт, на котором было создано либо извлечено свойство
    /// </summary>
   INamedObject OwnerContract { get; set; }

}
