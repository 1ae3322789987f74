/*
 * Maps a wrapper favorites group into the client IFavoritesGroup tree node. Classification data
 * and id are copied through shared mappers. The icon, child count, parent links, path and
 * has-objects flag are derived from the source. GetPath is public, so callers can get the path
 * without mapping the whole group.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using System.Collections.Generic;
using IFavoritesGroup = Welletec.Polynom.Web.Api.Client.Interfaces.IFavoritesGroup;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites
{
    public static class FavoritesGroupMapper
    {
        public static void Map(this IFavoritesGroup dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesGroup? source)
        {
            if (source is null)
                return;

            ClassifiableObjectMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            dest.IconCode = source.GetIconCode();
            dest.IsEntry = false;
            dest.Count = source.Favorites.Count + source.FavoritesGroups.Count;
            // The null-conditional gives a group that has no parent group a null ParentGroup. The
            // parent catalog is mapped without a null check.
            dest.ParentGroup = source.ParentGroup?.ToIdentifiableObject();
            dest.ParentCatalog = source.ParentCatalog.ToIdentifiableObject();
            // The path is the parent catalog's path as produced by its Map extension. The group's
            // own parent groups are not added here.
            dest.Path = GetPath(source);
            // This is true when either list is non-empty. For example, 0 favorites and 0 groups
            // give a Count of 0 and HasObjects false.
            dest.HasObjects = source.Favorites.Count > 0 || source.FavoritesGroups.Count > 0;
        }

        public static List<INamedObject> GetPath(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesGroup source)
        {
            return source.ParentCatalog.Map();
        }

        public static IFavoritesGroup? ToFavoritesGroup(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesGroup? source)
        {
            var dest = new FavoritesGroup();
            dest.Map(source);
            return dest;
        }
    }
}
