/*
 * Copies a wrapper appointed formula onto a client model. Identity fields are copied first, then
 * the formula, its appointer and its target qualifier, each converted by its own extension helper,
 * and finally the write-access flags. ToAppointedFormula creates a new AppointedFormula and fills
 * it through Map.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Formulas;

public static class AppointedFormulaMapper
{
    public static void Map(this IAppointedFormula dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedFormula source)
    {
        // A null source leaves dest as it was, so any values it already held are kept.
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);

        dest.Formula = source.Formula.ToFormula();
        dest.FormulaAppointer = source.FormulaAppointer.ToClassifiableObject();
        dest.FormulaTargetQualifier = source.FormulaTargetQualifier.ToFormulaTargetQualifier();
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// This method has no null check of its own, so a null source returns an empty AppointedFormula
    /// rather than null, because Map returns early.
    /// </summary>
    public static IAppointedFormula ToAppointedFormula(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAppointedFormula source)
    {
        var target = new AppointedFormula();
        target.Map(source);

        return target;
    }
}
