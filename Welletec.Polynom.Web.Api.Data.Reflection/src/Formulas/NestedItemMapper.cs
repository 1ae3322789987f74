/*
 * Maps a wrapper contract property source into the client INestedItem, keeping identity and write
 * access and copying its display name and position.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    public static class NestedItemMapper
    {
        public static void Map(this INestedItem dest, IContractPropertySource? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            // The source's DisplayName becomes the item's Name.
            dest.Name = source.DisplayName;
            dest.Position = source.Position;
        }

        /// <summary>
        /// Returns a new NestedItem even when the source is null, in which case it stays unfilled.
        /// </summary>
        public static INestedItem? ToNestedItem(this IContractPropertySource? source)
        {
            var dest = new NestedItem();
            dest.Map(source);
            return dest;
        }
    }
}
