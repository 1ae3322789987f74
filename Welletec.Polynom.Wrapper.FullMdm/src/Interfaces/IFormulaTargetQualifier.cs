namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Качество формулы.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormulaTargetQualifier : IApiObject
    {
        /// <summary>
        /// Качество формулы, определяющее его применимость, является связанным с объектом.
        /// </summary>
        bool IsLinked { get; }

        /// <summary>
        /// Нормативный объект, на который оказывает влияние формула.
        /// </summary>
        IContract Contract { get; }

        /// <summary>
        /// Отображаемое имя качества.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Обертка качества формулы.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaTargetQualifier WrapperFormulaTargetQualifier { get; }

        /// <summary>
        /// Возвращает назначенную формулу или null, если таковой нет.
        /// </summary>
        /// <param name="formulaAppointer">Сущность, которой назначается формула.</param>
        /// <returns>Назначенная формула или null, если сущность с указанным контрактом не содержит назначенную формулу.</returns>
        IAppointedFormula GetAppointedFormula(IFormulaAppointer formulaAppointer);

        /// <summary>
        /// Добавляет назначенную формулу.
        /// </summary>
        /// <param name="formulaAppointer">Сущность, которой назначается формула.</param>
        /// <param name="formula">Формула.</param>
        /// <returns>Назначенная формула.</returns>
        IAppointedFormula AddAppointedFormula(IFormulaAppointer formulaAppointer, IFormula formula);
    }
}
