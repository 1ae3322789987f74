/*
 * Works out the icon code shown for tree nodes and API objects. Multi-cataloged items, viewpoints
 * and other objects each get their own rule, and IconTools supplies a fallback based on object
 * type. Both Map overloads resolve the code through GetIconCode and reset the colour.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Icons;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class HaveIconMapper
{
    public static void Map(this IHaveIcon dest, IAbleToHaveIcon? source)
    {
        if (source == null)
            return;

        dest.IconCode = GetIconCode(source);
        // IconColor is set to 0 on every map, so any earlier colour on dest is overwritten.
        dest.IconColor = 0;
    }

    public static void Map(this IHaveIcon dest, IApiObject source)
    {
        dest.IconCode = GetIconCode(source);
        dest.IconColor = 0;
    }

    public static int GetIconCode(this ITreeNode source)
    {
        // A tree node without a node object throws DataNotFoundException instead of returning a
        // default icon.
        var nodeObject = source.NodeObject ?? throw DataNotFoundException.TreeItem();
        switch (nodeObject)
        {
            case IMultiCatalogedItem mc:
                // For tree nodes the choice depends on the item's MultiGroup kind. Any other group
                // kind gives 0.
                return mc.MultiGroup switch
                {
                    IGroup => 57987,
                    IDocumentGroup => 57989,
                    _ => 0
                };
            case IViewpoint vp:
                return GetIconCode(vp);
            default:
                // The node's own non-zero icon code wins. For example, IconCode 0 falls back to
                // the type-based icon from IconTools.
                return source.IconCode != 0 ? source.IconCode : IconTools.GetIconCode((int)nodeObject.ObjectType);
        }
    }

    /// <summary>
    /// Viewpoints are told apart by their type-presentation property. A missing property gives one
    /// fixed code, an enum value "3D" gives another, and anything else gives a third.
    /// </summary>
    private static int GetIconCode(IViewpoint source)
    {
        if (source == null)
            return 0;

        // The property is read using a fixed qualified path.
        var presentationProp = source.GetPropertyValue("c:@PartLib::c:@Method::pd:@TypePresentationProp");
        if (presentationProp == null)
        {
            return 63253;
        }
        var value = presentationProp.ToValueData() as IEnumPropertyValueData;
        // A value that is not enum data becomes null here, fails the "3D" comparison and gets
        // 58061.
        return value?.Value == "3D" ? 58063 : 58061;
    }

    public static int GetIconCode(this IApiObject? source)
    {
        if (source == null)
            return 0;

        // Case order matters: an object that is IAbleToHaveIcon takes the first branch even if it
        // is also a viewpoint or a multi-cataloged item.
        switch (source)
        {
            case IAbleToHaveIcon haveIcon:
                return haveIcon.IconCode != 0 ? haveIcon.IconCode : IconTools.GetIconCode((int)source.ObjectType);
            case IViewpoint vp:
                return GetIconCode(vp);
            case IMultiCatalogedItem multiCatalogedItem:
                // Unlike the tree-node rule, this branch looks at GroupPropertyOwner, and unknown
                // owners fall back to the type-based icon instead of 0.
                return multiCatalogedItem.GroupPropertyOwner switch
                {
                    IDocument => 57989,
                    IElement => 57987,
                    _ => IconTools.GetIconCode((int)source.ObjectType)
                };
            default:
                return IconTools.GetIconCode((int)source.ObjectType);
        }
    }
}
