/*
 * Tree node combining naming, icon, system-object and access interfaces with its own hierarchy
 * data.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TreeNode))]
public interface ITreeNode : INamedObject, IHaveIcon, ICanBeSystemObject, IHaveAccessRight, IHaveWriteAccess, IAccessControlObject
{
    int Count { get; set; }
    bool FilterConditionApply { get; set; }
    bool Leaf { get; set; }
    /// <summary>
    /// NodeObject and Parent are nullable IAccessControlObject references, so a node can exist
    /// without either, while Location is a non-nullable string.
    /// </summary>
    IAccessControlObject? NodeObject { get; set; }
    IAccessControlObject? Parent { get; set; }
    string Location { get; set; }
}
