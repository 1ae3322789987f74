/*
 * Converts the wrapper's evaluation info for a property into the client EvaluationPropertyInfo.
 * The appointed formula and the formula are converted with their own mappers, and the
 * use-property-value flag is copied.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using IEvaluationPropertyInfo = Welletec.Polynom.Web.Api.Client.Interfaces.IEvaluationPropertyInfo;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    public static class EvaluationPropertyInfoMapper
    {
        public static void Map(this IEvaluationPropertyInfo dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEvaluationPropertyInfo? source)
        {
            if (source is null)
                return;

            dest.AppointedFormula = source.AppointedFormula.ToAppointedFormula();
            // ToFormula always returns a Formula, so a missing source formula yields an empty
            // Formula object rather than null.
            dest.Formula = source.Formula.ToFormula();
            dest.UsePropertyValue = source.UsePropertyValue;
        }

        public static IEvaluationPropertyInfo? ToEvaluationPropertyInfo(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEvaluationPropertyInfo? source)
        {
            // Unlike most mappers here, a null source returns null instead of an empty object.
            if (source is null)
                return null;

            var dest = new EvaluationPropertyInfo();
            dest.Map(source);
            return dest;
        }
    }
}
