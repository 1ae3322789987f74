/*
 * Maps a wrapper formula parameter into the client IFormulaParameter; FormulaMapper calls it for
 * each parameter. Identity, name, id and write access go through shared mappers, then the body,
 * position and a reference to the owning formula are set.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IFormulaParameter = Welletec.Polynom.Web.Api.Client.Interfaces.IFormulaParameter;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    public static class FormulaParameterMapper
    {
        public static void Map(this IFormulaParameter dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaParameter? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.Body = source.Body;
            // The owner is reduced to an identifiable reference rather than mapped with ToFormula.
            // This keeps the mapping of a formula from recursing back into FormulaMapper through
            // its parameters.
            dest.Formula = source.Formula.ToIdentifiableObject();
            dest.Position = source.Position;
        }

        public static IFormulaParameter? ToFormulaParameter(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaParameter? source)
        {
            var dest = new FormulaParameter();
            dest.Map(source);
            return dest;
        }
    }
}
