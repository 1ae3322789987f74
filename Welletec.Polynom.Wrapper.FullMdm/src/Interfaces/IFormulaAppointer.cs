namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Назначение формул.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormulaAppointer : IAbleToHaveId
    {
        /// <summary>
        /// Назначенные формулы.
        /// </summary>
        IModelCollection<IAppointedFormula> AppointedFormulas { get; }

        /// <summary>
        /// Все назначенные формулы.
        /// </summary>
        IModelCollection<IAppointedFormula> AllAppointedFormulas { get; }

        /// <summary>
        /// Обертка назначения формул.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer { get; }

        /// <summary>
        /// Добавляет назначенную формулу.
        /// </summary>
        /// <param name="formulaTargetQualifier">Качество формулы.</param>
        /// <param name="formula">Формула.</param>
        /// <returns>Назначенная формула.</returns>
        IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula);

        /// <summary>
        /// Проверяет, можно ли добавить назначенную формулу.
        /// </summary>
        /// <param name="formulaTargetQualifier">Качество формулы.</param>
        /// <param name="formula">Формула.</param>
        /// <returns>True, если можно добавить формулу массового обновления.</returns>
        bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula);

        /// <summary>
        /// Вычисляет все формулы, назначенные для вычисления значения данного атрибута.
        /// </summary>
        /// <returns>Асинхронная операция.</returns>
        IAsyncOperation EvaluateFormulasAsync();
    }
}
