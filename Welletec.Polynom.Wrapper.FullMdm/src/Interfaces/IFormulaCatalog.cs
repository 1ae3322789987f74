namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    using System;
    using Welletec.Polynom.Wrapper.FullMdm.Attributes;
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

    ///<summary>
    ///Корневой объект дерева формул.
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public partial interface IFormulaCatalog : IBaseCatalog, IFormulaGroupOwner
    {
        /// <summary>
        /// Обертка корневого объекта дерева формул.
        /// </summary>
        new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaCatalog WrapperFormulaCatalog { get; }

        /// <summary>
        /// Создает группу формул.
        /// </summary>
        /// <param name="name">Имя группы формул.</param>
        /// <param name="id">Идентификатор группы формул.</param>
        /// <param name="storageType">Способ хранения.</param>
        /// <returns>Созданная группа формул.</returns>
        IFormulaGroup CreateFormulaGroup(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);
    }
}
