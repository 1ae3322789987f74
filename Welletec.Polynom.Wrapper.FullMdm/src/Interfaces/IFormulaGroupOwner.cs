namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using Welletec.Polynom.Wrapper.Common.Extensions.Model;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Базовый класс для объектов, которые могут содержать группы формул.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormulaGroupOwner : IBaseGroupOwner
    {
        /// <summary>
        /// Группы формул.
        /// </summary>
        IModelCollection<IFormulaGroup> FormulaGroups { get; }

        /// <summary>
        /// Обертка объекта с возможностью содержать группы формул.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaGroupOwner WrapperFormulaGroupOwner { get; }
    }
}
