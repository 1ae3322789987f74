using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    /// <summary>
    /// Maps a formula with its body, owner group and parameter list.
    /// </summary>
    public static class FormulaMapper
    {
        public static void Map(this IFormula dest, Welletec.Polynom.Api.IFormula? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveWriteAccess)source);
            dest.Map((IHaveCode)source);
            dest.Map((IHaveName)source);
            dest.Map((IHaveDescription)source);
            dest.Map((IHaveId)source);
            // Body is copied as is, without parsing or validation.
            dest.Body = source.Body;
            dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
            // Enumerates Parameters eagerly and throws if the collection is null; a null item
            // becomes an empty parameter rather than null.
            dest.Parameters = source.Parameters.Select(i => i.ToFormulaParameter()).ToList();
        }

        /// <summary>
        /// Never returns null; a null source yields an empty Formula.
        /// </summary>
        public static IFormula? ToFormula(this Welletec.Polynom.Api.IFormula? source)
        {
            var dest = new Formula();
            dest.Map(source);
            return dest;
        }
    }
}
