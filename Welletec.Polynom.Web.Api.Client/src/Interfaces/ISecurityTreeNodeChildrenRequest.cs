using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, возвращающего узлы дерева в разделе "Доступ и безопасность" для заданного родительского объекта.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SecurityTreeNodeChildrenRequest))]
public interface ISecurityTreeNodeChildrenRequest : ISecurityTreeRequest
{
    /// <summary>
    /// Объект, узел которого является родительским в запрашиваемом разделе.
    /// </summary>
    IIdentifiableObject ParentNodeObject { get; set; }
}
