namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="Interfaces.IAppointedFormula" />
public class AppointedFormula : IdentifiableObject, Interfaces.IAppointedFormula
{
    /// <inheritdoc cref="Interfaces.IAppointedFormula.Formula" />
    public Interfaces.IFormula? Formula { get; set; }

    /// <inheritdoc cref="Interfaces.IAppointedFormula.FormulaAppointer" />
    public Interfaces.IClassifiableObject? FormulaAppointer { get; set; }

    /// <inheritdoc cref="Interfaces.IAppointedFormula.FormulaTargetQualifier" />
    public Interfaces.IFormulaTargetQualifier? FormulaTargetQualifier { get; set; }

    /// <inheritdoc cref="Interfaces.IAppointedFormula.Position" />
    public int Position { get; set; }

    /// <inheritdoc cref="Interfaces.IHaveWriteAccess.WriteAccess" />
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
