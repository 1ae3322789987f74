using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Models.Formulas;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    /// <summary>
    /// Maps a target qualifier that ties a formula to a contract.
    /// </summary>
    public static class FormulaTargetQualifierMapper
    {
        public static void Map(this IFormulaTargetQualifier dest, Welletec.Polynom.Api.IFormulaTargetQualifier? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveWriteAccess)source);
            // The contract is reduced to a named reference, not converted in full.
            dest.Contract = source.Contract.ToNamedObject();
            dest.IsLinked = source.IsLinked;
        }

        /// <summary>
        /// Never returns null; a null source yields an empty qualifier.
        /// </summary>
        public static IFormulaTargetQualifier? ToFormulaTargetQualifier(this Welletec.Polynom.Api.IFormulaTargetQualifier? source)
        {
            var dest = new FormulaTargetQualifier();
            dest.Map(source);
            return dest;
        }
    }
}
