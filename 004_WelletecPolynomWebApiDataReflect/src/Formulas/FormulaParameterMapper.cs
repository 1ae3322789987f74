using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    /// <summary>
    /// Maps one formula parameter, keeping a reference back to its formula.
    /// </summary>
    public static class FormulaParameterMapper
    {
        public static void Map(this IFormulaParameter dest, Welletec.Polynom.Api.IFormulaParameter? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveName)source);
            dest.Map((IHaveId)source);
            dest.Map((IHaveWriteAccess)source);
            dest.Body = source.Body;
            // Only the identity of the owning formula is kept, which avoids recursing back into
            // its parameters.
            dest.Formula = source.Formula.ToIdentifiableObject();
            dest.Position = source.Position;
        }

        /// <summary>
        /// Never returns null; a null source yields an empty FormulaParameter.
        /// </summary>
        public static IFormulaParameter? ToFormulaParameter(this Welletec.Polynom.Api.IFormulaParameter? source)
        {
            var dest = new FormulaParameter();
            dest.Map(source);
            return dest;
        }
    }
}
