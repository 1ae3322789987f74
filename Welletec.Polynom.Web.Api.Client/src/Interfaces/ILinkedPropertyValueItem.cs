/*
 * Declares one entry of a linked property value for System.Text.Json, with LinkedPropertyValueItem
 * registered as its derived type for polymorphic serialization.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Элемент LinkedPropertyValue
/// </summary>
[JsonDerivedType(typeof(LinkedPropertyValueItem))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface ILinkedPropertyValueItem
{
    /// <summary>
    /// Использующее контракт
    /// </summary>
   IIdentifiableObject? Contract { get; set; }

    /// <summary>
    /// Определение
    /// </summary>
   IIdentifiableObject? Definition { get; set; }

   /// <summary>
   /// The linked property itself; unlike Contract and Definition, it is declared non-nullable.
   /// </summary>
   IIdentifiableObject LinkedProperty { get; set; }

}
