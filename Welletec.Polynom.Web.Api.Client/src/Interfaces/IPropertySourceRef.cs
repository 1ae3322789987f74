using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Ссылка на источник свойств
/// </summary>
[JsonDerivedType(typeof(PropertySourceRef))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertySourceRef : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAbsoluteCode, IHaveId
{
    /// <summary>
    /// Определение
    /// </summary>
   IIdentifiableObject Definition { get; set; }

    /// <summary>
    /// Является ли источник (исходный) связанным с другим
    /// </summary>
   bool IsLinked { get; set; }

    /// <summary>
    /// Тип конца связывания
    /// </summary>
   IIdentifiableObject? LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Исходное (связываемое) собственное свойство класса/характеристики
    /// </summary>
   IIdentifiableObject? LinkedConceptPropertySource { get; set; }

    /// <summary>
    /// Конкретный контракт, на котором было создано либо извлечено свойство
    /// </summary>
   IIdentifiableObject? OwnerContract { get; set; }

}
