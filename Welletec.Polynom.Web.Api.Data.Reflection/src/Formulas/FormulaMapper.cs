/*
 * Maps a wrapper formula into the client IFormula. Six shared mappers copy identity, write access,
 * code, name, description and id. Then the body, the owner group reference and the parameter list
 * are filled in. ToFormula returns a new Formula, unfilled for a null source.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System.Linq;
using IFormula = Welletec.Polynom.Web.Api.Client.Interfaces.IFormula;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    public static class FormulaMapper
    {
        public static void Map(this IFormula dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            HaveCodeMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveDescriptionMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            dest.Body = source.Body;
            dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
            // Each parameter goes through FormulaParameterMapper. ToList builds the list right
            // away, so the result is a separate list and not a deferred query over the source.
            dest.Parameters = source.Parameters.Select(i => i.ToFormulaParameter()).ToList();
        }

        public static IFormula? ToFormula(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula? source)
        {
            var dest = new Formula();
            dest.Map(source);
            return dest;
        }
    }
}
