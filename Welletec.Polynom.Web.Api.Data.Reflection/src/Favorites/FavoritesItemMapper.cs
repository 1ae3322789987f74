/*
 * Maps any object that can be a favorite into the client IFavoritesItem. Classification fields go
 * through ClassifiableObjectMapper, then the icon code and applicability come from the source's
 * extension methods and the path from its Map extension. ToFavoritesItem returns a new
 * FavoritesItem even for a null source, in which case it stays unfilled.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Favorites
{
    public static class FavoritesItemMapper
    {
        public static void Map(this IFavoritesItem dest, IAbleToBeFavorite? source)
        {
            if (source is null)
                return;

            ClassifiableObjectMapper.Map(dest, source);
            dest.IconCode = source.GetIconCode();
            dest.Applicability = source.GetApplicability();
            dest.Path = GetPath(source);
        }

        public static List<INamedObject> GetPath(IAbleToBeFavorite source)
        {
            return source.Map();
        }

        public static IFavoritesItem? ToFavoritesItem(this IAbleToBeFavorite? source)
        {
            var dest = new FavoritesItem();
            dest.Map(source);
            return dest;
        }
    }
}
