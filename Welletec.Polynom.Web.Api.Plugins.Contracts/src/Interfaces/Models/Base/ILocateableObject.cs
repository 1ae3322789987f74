using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;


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
