/*
 * Builds a client IImportFavoritesNode from a wrapper object and its optional parent. Identity,
 * system flag, icon, access rights and applicability are layered on by shared mappers, then the
 * name and id are added when the node supports them.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;


namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites
{
    public static class ImportFavoritesNodeMapper
    {
        public static void Map(this IImportFavoritesNode dest, IApiObject? node, IApiObject? parent)
        {
            if (node is null)
                return;

            IdentifiableObjectMapper.Map(dest, node);
            CanBeSystemObjectMapper.Map(dest, node);
            HaveIconMapper.Map(dest, node);
            AccessRightsMapper.Map(dest, node);
            HaveApplicabilityMapper.Map(dest, node);
            // The name and id overloads of Map run only when the node implements the matching
            // interface. Otherwise those fields keep their defaults.
            if (node is IAbleToHaveName haveName)
            {
                dest.Map(haveName);
            }
            if (node is IAbleToHaveId haveId)
            {
                dest.Map(haveId);
            }
            // A node without a parent gets IdentifiableObject.DefaultObject, so Parent is not left
            // null once a non-null node has been mapped.
            dest.Parent = parent is null
                ? IdentifiableObject.DefaultObject
                : parent.ToIdentifiableObject();
        }

        public static IImportFavoritesNode? ToImportFavoritesNode(this IApiObject node, IApiObject? parent)
        {
            var dest = new ImportFavoritesNode();
            dest.Map(node, parent);
            return dest; 
        }
    }
}
