/*
 * Maps a wrapper formula target qualifier to the client IFormulaTargetQualifier. It copies
 * identity and write access, converts the target contract to a named object and copies the linked
 * flag.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IFormulaTargetQualifier = Welletec.Polynom.Web.Api.Client.Interfaces.IFormulaTargetQualifier;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    public static class FormulaTargetQualifierMapper
    {
        public static void Map(this IFormulaTargetQualifier dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaTargetQualifier? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Contract = source.Contract.ToNamedObject();
            dest.IsLinked = source.IsLinked;
        }

        /// <summary>
        /// Returns a new FormulaTargetQualifier on every call; with a null source it keeps its
        /// default values.
        /// </summary>
        public static IFormulaTargetQualifier? ToFormulaTargetQualifier(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaTargetQualifier? source)
        {
            var dest = new FormulaTargetQualifier();
            dest.Map(source);
            return dest;
        }
    }
}
