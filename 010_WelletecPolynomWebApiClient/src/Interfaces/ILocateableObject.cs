using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;


    /// <summary>
/// Объект определения свойства (управляется потомками)
/// </summary>
[JsonDerivedType(typeof(LocateableObject))]
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
public partial interface ILocateableObject : IHaveApplicability, IIdentifiableObject
{
    /// <summary>
    /// Положение определения на дереве классификации
    /// </summary>
    /// <remarks>
    /// Может использоваться вместо Path
    /// </remarks>
   string? Location { get; set; }

}
