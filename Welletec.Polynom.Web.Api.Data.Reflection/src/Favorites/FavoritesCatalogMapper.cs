/*
 * Turns the wrapper's favorites catalog into the client IFavoritesCatalog node. Classification
 * fields, id and icon are copied by shared mappers, while the name, path, entry flag and child
 * count are set here. ToFavoritesCatalog returns a new, unfilled catalog for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Localization.Resources;
using IFavoritesCatalog = Welletec.Polynom.Web.Api.Client.Interfaces.IFavoritesCatalog;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites
{
    public static class FavoritesCatalogMapper
    {
        public static void Map(this IFavoritesCatalog dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesCatalog? source)
        {
            if (source is null)
                return;

            ClassifiableObjectMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            HaveIconMapper.Map(dest, source);
            // The display name comes from the localized resource string, not from the source, so
            // every catalog shows the same name.
            dest.Name = DataStrings.FavoriteCatalogName;
            dest.Path = source.Map();
            dest.IsEntry = false;
            // This counts direct children only: 3 favorites and 2 groups give a Count of 5.
            dest.Count = source.Favorites.Count + source.FavoritesGroups.Count;
        }

        public static IFavoritesCatalog? ToFavoritesCatalog(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesCatalog? source)
        {
            var dest = new FavoritesCatalog();
            dest.Map(source);
            return dest;
        }
    }
}
