using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Models.Favorites;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites
{
    /// <summary>
    /// Maps a favorites group with its parents, path and child counts.
    /// </summary>
    public static class FavoritesGroupMapper
    {
        public static void Map(this IFavoritesGroup dest, Welletec.Polynom.Api.IFavoritesGroup? source)
        {
            if (source is null)
                return;

            dest.Map((IClassifiableObject)source);
            dest.Map((IHaveId)source);
            dest.IconCode = source.GetIconCode();
            dest.IsEntry = false;
            // Counts only direct children, the same rule as the catalog.
            dest.Count = source.Favorites.Count + source.FavoritesGroups.Count;
            // A root group has no parent group, so this stays null, while the catalog link is
            // always mapped.
            dest.ParentGroup = source.ParentGroup?.ToIdentifiableObject();
            dest.ParentCatalog = source.ParentCatalog.ToIdentifiableObject();
            // The path belongs to the parent catalog, not to the group.
            dest.Path = GetPath(source);
            // Agrees with Count: true exactly when Count is greater than zero.
            dest.HasObjects = source.Favorites.Count > 0 || source.FavoritesGroups.Count > 0;
        }

        public static List<INamedObject> GetPath(Welletec.Polynom.Api.IFavoritesGroup source)
        {
            return source.ParentCatalog.Map();
        }

        /// <summary>
        /// Never returns null; a null source yields an empty group.
        /// </summary>
        public static IFavoritesGroup? ToFavoritesGroup(this Welletec.Polynom.Api.IFavoritesGroup? source)
        {
            var dest = new FavoritesGroup();
            dest.Map(source);
            return dest;
        }
    }
}
