using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Models.Properties;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas
{
    /// <summary>
    /// Maps evaluation property info, which pairs an appointed formula with a plain formula.
    /// </summary>
    public static class EvaluationPropertyInfoMapper
    {
        public static void Map(this IEvaluationPropertyInfo dest, Welletec.Polynom.Api.IEvaluationPropertyInfo? source)
        {
            if (source is null)
                return;

            // Both nested converters return a default object for a null input, so these fields are
            // never null after mapping.
            dest.AppointedFormula = source.AppointedFormula.ToAppointedFormula();
            dest.Formula = source.Formula.ToFormula();
            dest.UsePropertyValue = source.UsePropertyValue;
        }

        /// <summary>
        /// Unlike most converters here, a null source gives null, not an empty model.
        /// </summary>
        public static IEvaluationPropertyInfo? ToEvaluationPropertyInfo(this Welletec.Polynom.Api.IEvaluationPropertyInfo? source)
        {
            if (source is null)
                return null;

            var dest = new EvaluationPropertyInfo();
            dest.Map(source);
            return dest;
        }
    }
}
