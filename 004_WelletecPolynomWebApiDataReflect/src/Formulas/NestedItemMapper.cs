using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    /// <summary>
    /// Maps a contract property source onto a nested item.
    /// </summary>
    public static class NestedItemMapper
    {
        public static void Map(this INestedItem dest, IContractPropertySource? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveWriteAccess)source);
            // Name comes from DisplayName, not from a name interface, so it holds the display
            // text.
            dest.Name = source.DisplayName;
            dest.Position = source.Position;
        }

        /// <summary>
        /// Never returns null; a null source yields an empty NestedItem.
        /// </summary>
        public static INestedItem? ToNestedItem(this IContractPropertySource? source)
        {
            var dest = new NestedItem();
            dest.Map(source);
            return dest;
        }
    }
}
