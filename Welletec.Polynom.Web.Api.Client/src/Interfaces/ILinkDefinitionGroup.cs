using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Группа определений связей
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(LinkDefinitionGroup))]
public interface ILinkDefinitionGroup : IAccessControlObject, IHaveName
{
    /// <summary>
    /// Родительская группа
    /// </summary>
    IIdentifiableObject? ParentGroup { get; set; }
}
