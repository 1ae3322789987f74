using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Определение свойства
/// </summary>
[JsonDerivedType(typeof(PropertyDefinition))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface IPropertyDefinition : IBaseGroupMember, ICanBeSystemObject, IHaveDescription, IPropertyDefinitionBase
{
    /// <summary>
    /// Значение свойства по умолчанию
    /// </summary>
   IIdentifiableObject? DefaultPropertyValue { get; set; }

    /// <summary>
    /// Группа-владелец
    /// </summary>
   IIdentifiableObject? OwnerGroup { get; set; }

}
