using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Элемент вложенности свойств
/// </summary>
[JsonDerivedType(typeof(NestedItem))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface INestedItem : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, INamedObject, IHaveName
{
    /// <summary>
    /// Привязанные формулы
    /// </summary>
   System.Collections.Generic.List<IAppointedFormula> AppointedFormulas { get; set; }

    /// <summary>
    /// Позиция на составном атрибуте
    /// </summary>
    /// <remarks>
    /// Используется для упорядочивания позиции элемента в свойствах табличных значений
    /// </remarks>
   int Position { get; set; }

    /// <summary>
    /// Тип вложенного объекта
    /// </summary>
   PropertyType Type { get; set; }

}
